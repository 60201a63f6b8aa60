/*
 * View model that adds a billing rule name to the LISDTO base.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.BillingRules;

public class BillingRuleAuditDetails: LISDTO
{
	private string name;
	public string Name{ get => name; set => name=value; }
}
