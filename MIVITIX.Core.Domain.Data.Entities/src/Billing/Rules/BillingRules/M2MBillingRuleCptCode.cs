/*
 * Links a BBillingRule to one billing code with a Quantity, and inherits BillableItem like the
 * price rule code link.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules
{
	public class M2MBillingRuleCptCode : BillableItem
	{
		public int BillingRuleId { get; set; }
		public virtual BBillingRule BillingRule { get; set; }

		public int CptCodeId { get; set; }
		public virtual BillingCptCode CptCode { get; set; }

		public int Quantity { get; set; }
	}
}
