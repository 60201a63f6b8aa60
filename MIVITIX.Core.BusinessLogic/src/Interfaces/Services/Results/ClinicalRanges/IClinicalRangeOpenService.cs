using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges
{
    /// <summary>
    /// Contract that ClinicalRangeOpenService implements.
    /// </summary>
    public interface IClinicalRangeOpenService : IBasicOperationService<ClinicalRangeOpenDTO>, IDisposable
    {
    }
}
