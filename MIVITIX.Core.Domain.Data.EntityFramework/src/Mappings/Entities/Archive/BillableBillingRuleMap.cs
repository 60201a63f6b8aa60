/*
 * Puts billables carrying a test billing rule into the BillableBillingRules table; each needs a
 * TestBillingRuleId that points at an existing rule.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	internal class BillableBillingRuleMap : LISEntityMap<BillableBillingRule>
	{
		public BillableBillingRuleMap()
		{
			Map(t =>
				{ t.Requires(m => m.BillableType).Equals(BillableType.TestCost); });

			ToTable("BillableBillingRules");

			// WithMany() without a lambda leaves the rule with no navigation back to its
			// billables.
			HasRequired(t => t.TestBillingRule)
				.WithMany().HasForeignKey(t => t.TestBillingRuleId);
		}
	}
}
