/*
 * Registers two one-way AutoMapper maps, from the standard and the toxicology result-history DTOs
 * onto the same ResultHistoryItem type, so both kinds of history end up in one item type.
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

internal class ResultHistoryProfile: Profile
{
    public ResultHistoryProfile()
    {
        CreateMap<ResultHistoryStandardDTO, ResultHistoryItem>();
        // Members with matching names are copied, and the others are left unset on the item.
        CreateMap<ResultHistoryToxicologyDTO, ResultHistoryItem>();
    }
}
