/*
 * Registers the AutoMapper map that turns a pathology history DTO into a pathology grid row,
 * reusing the general history-to-grid member rules.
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
using LIS.Express.ViewModels.Results.History;

internal class ResultHistoryPathologyGridProfile: Profile
{
    /// <summary>
    /// Maps one way only, and ResultHistoryPathologyGrid adds no members of its own, so the base
    /// map's rules decide every value.
    /// </summary>
    public ResultHistoryPathologyGridProfile()
    {
        // Relies on the ResultHistoryDTO to ResultHistoryGrid map for every inherited member.
        CreateMap<ResultHistoryPathologyDTO, ResultHistoryPathologyGrid>().IncludeBase<ResultHistoryDTO, ResultHistoryGrid>();
    }
}
