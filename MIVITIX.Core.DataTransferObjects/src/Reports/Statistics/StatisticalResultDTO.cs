/*
 * Holds one test result within a statistical order. The result, special result, flags, report
 * text, toxicology verification value and cutoff are kept as raw strings, alongside the test's
 * identity, type, release state and status.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Statistics
{
    public class StatisticalResultDTO
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public TestType TestType { get; set; }
        public string Result { get; set; }
        public string SpecialResult { get; set; }
        public string Flag { get; set; }
        public string ReportAs { get; set; }
        public string ToxicologyVerificationValue { get; set; }
        public string Cutoff { get; set; }
        public bool Released { get; set; }
        public string MicroFlag { get; set; }
        public TestStatus Status { get; set; }
    }
}
