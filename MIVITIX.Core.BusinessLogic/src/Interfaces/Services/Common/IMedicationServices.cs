/*
 * Declares a disposable service that reads and sets two medication lists for each test id:
 * confirmatory medications and positive-test medications.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Medications;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    public interface IMedicationServices : IDisposable
    {
        IEnumerable<MedicationBaseInfoDTO> GetConfirmatoryMedications(int testId);

        IEnumerable<MedicationBaseInfoDTO> GetPositivedTestMedications(int testId);

        /// <summary>
        /// Both updates take the test id followed by the medication ids.
        /// </summary>
        void UpdateConfirmatoryMedication(int testId, IEnumerable<int> medicationIds);

        void UpdatePositiveTestMedication(int testId, IEnumerable<int> medicationIds);
    }
}
