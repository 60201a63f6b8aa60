namespace App.Billing;

using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.General;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Domain.Data.Specifications;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.LIS;
using MIVITIX.Core.DataTransferObjects.BusinessLogic.Pricing;
using MIVITIX.Core.DataTransferObjects.BusinessLogic.Storage;
using MIVITIX.Core.Domain.Data.Entities.Users;
using LIS.Express.ViewModels.Results.Pathology;
using LIS.Express.ViewModels.DTOValidation;

/// <summary>
/// Both history DTO kinds map onto the same row type, so one grid can list standard and toxicology
/// history together.
/// </summary>
internal class ResultHistoryProfile: Profile
{
    public ResultHistoryProfile()
    {
        // Members are copied by name; anything ResultHistoryItem has that this DTO lacks is left
        // at its default.
        CreateMap<ResultHistoryStandardDTO, ResultHistoryItem>();
        CreateMap<ResultHistoryToxicologyDTO, ResultHistoryItem>();
    }
}
