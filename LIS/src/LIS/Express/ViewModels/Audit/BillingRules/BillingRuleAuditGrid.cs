/*
 * Billing rule audit grid row that adds the rule's name and its BillingRuleType to the LISDTO
 * base.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.BillingRules;

public class BillingRuleAuditGrid: LISDTO
{
	private string name;
	public string Name{ get => name; set => name=value; }
	private MIVITIX.Core.Shared.Enums.BillingRuleType type;
	public MIVITIX.Core.Shared.Enums.BillingRuleType Type{ get => type; set => type=value; }
}
