namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Audit entry of a test master file.
    /// </summary>
    public class TestAuditEntryDTO : AuditEntryDTO
    {
        public int TestId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
