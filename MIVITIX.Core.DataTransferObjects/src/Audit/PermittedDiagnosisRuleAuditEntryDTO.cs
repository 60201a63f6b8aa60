namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Audit entry of a permitted diagnosis rule.
    /// </summary>
    public class PermittedDiagnosisRuleAuditEntryDTO : AuditEntryDTO
    {
        public int PermittedDiagnosisId { get; set; }
        public string Name { get; set; }
    }
}
