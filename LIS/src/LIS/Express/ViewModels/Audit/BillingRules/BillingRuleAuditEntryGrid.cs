/*
 * Grid row for billing rule audit entries that adds a rule id, a name and an Entry key.
 */
namespace LIS.Express.ViewModels.Audit.BillingRules;

public class BillingRuleAuditEntryGrid: AuditEntryGrid
{
	private int billingRuleId;
	public int BillingRuleId{ get => billingRuleId; set => billingRuleId=value; }
	private string name;
	public string Name{ get => name; set => name=value; }
	/// <summary>
	/// Filled by BillingRuleAuditEntryGridProfile with a concatenated string.
	/// </summary>
	private string entry;
	public string Entry{ get => entry; set => entry=value; }
}
