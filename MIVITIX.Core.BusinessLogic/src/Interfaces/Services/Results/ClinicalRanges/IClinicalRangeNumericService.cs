/*
 * Declares a disposable numeric clinical range service that lists ranges by test and picks the
 * best match for a patient's gender and age.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges
{
    public interface IClinicalRangeNumericService :  IBasicOperationService<ClinicalRangeNumericDTO>, IService<ClinicalRangeNumericDTO>, IDisposable
    {
        IEnumerable<ClinicalRangeNumericDTO> GetByTestId(int testId);
        /// <summary>
        /// Selection depends only on test id, Gender and an AgeDTO; the result value itself is not
        /// an input.
        /// </summary>
        ClinicalRangeNumericDTO GetBestNumericClinicalRange(int testId, Gender patientGender, AgeDTO patientAge);
    }
}
