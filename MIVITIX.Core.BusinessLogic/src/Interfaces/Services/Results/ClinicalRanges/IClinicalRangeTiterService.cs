using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges
{
    /// <summary>
    /// Contract that ClinicalRangeTiterService implements.
    /// </summary>
    public interface IClinicalRangeTiterService : IBasicOperationService<ClinicalRangeTiterDTO>, IDisposable
    {
    }
}
