namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Audit entry of a price rule.
    /// </summary>
    public class PriceRuleAuditEntryDTO : AuditEntryDTO
    {
        public int PriceRuleId { get; set; }
        public string Name { get; set; }
    }
}
