/*
 * View model that adds a panel billing rule name to the LISDTO base.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.PanelBillingRules;

public class PanelBillingRuleAuditDetails: LISDTO
{
	private string name;
	public string Name{ get => name; set => name=value; }
}
