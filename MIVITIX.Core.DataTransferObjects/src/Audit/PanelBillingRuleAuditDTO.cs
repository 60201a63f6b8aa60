/*
 * Pairs a billing rule name with a panel name for audit listings.
 */
namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class PanelBillingRuleAuditDTO : LISDTO
    {
        public string Name { get; set; }
        public string PanelName { get; set; }
    }
}
