/*
 * Registers a single AutoMapper map that copies a PathologyPrefixDTO into a PathologyPrefix2 by
 * matching member names.
 */
namespace App.Billing;

using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.ViewModels.Results.Pathology;

internal class PathologyPrefixProfile: Profile
{
    public PathologyPrefixProfile()
    {
        // This map only goes one way, because no reverse map is declared here.
        CreateMap<PathologyPrefixDTO, PathologyPrefix2>();
    }
}
