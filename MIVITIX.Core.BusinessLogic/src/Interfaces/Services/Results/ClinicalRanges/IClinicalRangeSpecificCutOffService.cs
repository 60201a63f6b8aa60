/*
 * Declares a disposable specific cut-off clinical range service that picks the best range for a
 * test id and a nullable decimal result.
 */
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges
{
    public interface IClinicalRangeSpecificCutOffService : IBasicOperationService<ClinicalRangeSpecificCutOffDTO>, IService<ClinicalRangeSpecificCutOffDTO>, IDisposable 
    {
        ClinicalRangeSpecificCutOffDTO GetBestSpecificCutOffClinicalRange(int testId, decimal? result);
    }
}
