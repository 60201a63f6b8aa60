/*
 * Links a price rule to one billing code with a Quantity and optional TOS and POS integers, the
 * same nullable shape as Pos and Tos on BillingCptCode.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Rules
{
	public class M2MBillingPriceRuleCptCode : BillableItem
	{
		public int BillingPriceRuleId { get; set; }
		public virtual BillingPriceRule BillingPriceRule { get; set; }

		public int CptCodeId { get; set; }
		public virtual BillingCptCode CptCode { get; set; }

		public int Quantity { get; set; }

		public int? TOS { get; set; }
		public int? POS { get; set; }
	}
}
