/*
 * Describes a microbiology clinical range entry for one test: its flag, report text, cutoff, alpha
 * code and comment, and the patient gender, age and result scale it is tied to.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultMicrobiologyClinicalRangeDTO : LISDTO
    {
        /// <summary>
        /// Both integer lists start empty rather than null, so callers can add to them or enumerate
        /// them without a null check.
        /// </summary>
        public ResultMicrobiologyClinicalRangeDTO()
        {
            Organisms = new List<int>();
            CultureQuantities = new List<int>();
        }

        public ResultFlagMicro? MicroFlag { get; set; }
        public string Flag { get; set; }
        public string ReportAs { get; set; }
        public string CutOff { get; set; }
        public string AlphaResultCode { get; set; }
        public Gender? Gender { get; set; }
        public AgeDTO Age { get; set; }
        public int ResultScale { get; set; }
        public string ClinicalRangeComment { get; set; }
        public TestResultDTO Test { get; set; }
        public ToxicologyRxVerification RxVerification { get; set; }
        public List<int> Organisms { get; set; }
        public List<int> CultureQuantities { get; set; }
    }
}
