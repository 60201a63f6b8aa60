using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults
{
    /// <summary>
    /// Audit entry of a microbiology preliminary or final result, with its test and patient.
    /// </summary>
    public class MicrobiologyResultAuditEntryDTO : OrderAuditEntryDTO
    {
        public MicrobiologyLogType MicrobiologyLogType { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
    }
}
