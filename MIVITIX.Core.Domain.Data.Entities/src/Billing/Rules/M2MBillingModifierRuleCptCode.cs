/*
 * Joins a modifier rule to one billing code, carrying only the two non-nullable integer keys and
 * their navigations.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Rules
{
	public class M2MBillingModifierRuleCptCode : LISEntity
	{
		public int ModifierRuleId { get; set; }

		public virtual BillingModifierRule ModifierRule { get; set; }

		public int BillingCptCodeId { get; set; }

		public virtual BillingCptCode CptCode { get; set; }
	}
}
