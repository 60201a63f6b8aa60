/*
 * Describes a result together with what is needed to place it against clinical ranges: result
 * type, reference range, unit, symbol, value, flag, report text, cutoff, the patient's gender and
 * age, the test's ranges and the toxicology prescription verification.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultClinicalRangeDTO : LISDTO
    {
        /// <summary>
        /// Both medication id lists start empty, so callers can add to them or enumerate them
        /// without a null check.
        /// </summary>
        public ResultClinicalRangeDTO()
        {
            OrderMedications = new List<int>();
            Medications = new List<int>();
        }
        public ResultType ResultType { get; set; }
        public string ReferenceRange { get; set; }
        public string MeasuringUnit { get; set; }
        public string Symbol { get; set; }
        public string Result { get; set; }
        public string SpecialResult { get; set; }
        public string Flag { get; set; }
        public string ReportAs { get; set; }
        public string CutOff { get; set; }
        public string AlphaResultCode { get; set; }
        /// <summary>
        /// Gender stays null when not set, unlike the int ResultScale, which defaults to 0.
        /// </summary>
        public Gender? Gender { get; set; }
        public AgeDTO Age { get; set; }
        public int ResultScale { get; set; }
        public string ClinicalRangeComment { get; set; }
        public TestResultDTO ClinicalRanges { get; set; }
        public ToxicologyRxVerification RxVerification { get; set; }

        public List<int> OrderMedications { get; set; }
        public List<int> Medications { get; set; }

    }
}
