/*
 * Bundles a result's type, symbol, value, flag, scale and range comment with the patient's gender
 * and age, and the test data under the name Test.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace MIVITIX.Core.DataTransferObjects.Results
{ 
    public class ResultCriticalDataDTO : LISDTO
    {
        public ResultType ResultType { get; set; }
        public string Symbol { get; set; }
        public string Result { get; set; }
        public string Flag { get; set; }
        public Gender? Gender { get; set; }
        public AgeDTO Age { get; set; }
        public int ResultScale { get; set; }
        public string ClinicalRangeComment { get; set; }
        public TestResultDTO Test { get; set; }
    }
}
