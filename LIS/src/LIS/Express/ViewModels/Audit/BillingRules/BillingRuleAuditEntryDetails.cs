/*
 * Audit entry details view model that adds a billing rule id and name to the AuditEntryDetails
 * base.
 */
namespace LIS.Express.ViewModels.Audit.BillingRules;

public class BillingRuleAuditEntryDetails: AuditEntryDetails
{
	private int billingRuleId;
	public int BillingRuleId{ get => billingRuleId; set => billingRuleId=value; }
	private string name;
	public string Name{ get => name; set => name=value; }
}
