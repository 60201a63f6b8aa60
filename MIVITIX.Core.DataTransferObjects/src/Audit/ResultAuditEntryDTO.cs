using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Audit entry of a test result on an order, with the test and the patient.
    /// </summary>
    public class ResultAuditEntryDTO : OrderAuditEntryDTO
    {
        public int M2MOrderTestId { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public TestType TestType { get; set; }
        public ResultType ResultType { get; set; }
    }
}
