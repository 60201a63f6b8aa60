/*
 * Declares a disposable alpha clinical range service that picks the best-matching range for a test
 * id and a text result.
 */
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges
{
    public interface IClinicalRangeAlphaService : IBasicOperationService<ClinicalRangeAlphaDTO>, IService<ClinicalRangeAlphaDTO>, IDisposable
    {
        ClinicalRangeAlphaDTO GetBestAlphaClinicalRange(int testId, string result);
    }
}
