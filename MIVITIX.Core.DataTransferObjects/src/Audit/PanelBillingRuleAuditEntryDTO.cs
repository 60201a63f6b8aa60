namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Audit entry of a panel billing rule.
    /// </summary>
    public class PanelBillingRuleAuditEntryDTO : AuditEntryDTO
    {
        public int PanelBillingRuleId { get; set; }
        public string Name { get; set; }
    }
}
