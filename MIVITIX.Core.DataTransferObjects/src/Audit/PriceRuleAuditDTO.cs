namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// A price rule as the audit lists it, with the name of the item it prices.
    /// </summary>
    public class PriceRuleAuditDTO : LISDTO
    {
        public string Name { get; set; }
        public string Item { get; set; }
    }
}
