using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.BillingRules
{
	/// <summary>
	/// Audits rule-to-CPT-code links as changes on the owning billing rule, under the property "CPT
	/// Codes", along with the CPT code's name and the quantity.
	/// </summary>
	public class M2MBillingRuleCptCodeAuditMap : AuditM2MEntityMap<M2MBillingRuleCptCode, BillingRuleAuditEntry>
	{
		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="M2MBillingRuleCptCodeAuditMap"/> class.
		/// </summary>
		public M2MBillingRuleCptCodeAuditMap()
		{
			IncludeForeignProperty(x => x.CptCode, x => x.Name);
			Include(x => x.Quantity);
		}

		#endregion

		/// <summary>
		/// Gets the main foreign key selector.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns></returns>
		protected override Func<M2MBillingRuleCptCode, int> GetMainForeignKeySelector(DbContext context)
		{
			// The BillingRuleId links every change to the audit history of its rule.
			return x => x.BillingRuleId;
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <returns></returns>
		protected override string GetPropertyName() => "CPT Codes";

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="entity">The entity.</param>
		/// <returns></returns>
		protected override string GetValue(DbContext context, M2MBillingRuleCptCode entity)
		{
			// The navigation property may not be loaded, so the code is looked up by CptCodeId. If
			// it is still missing, an exception is thrown rather than writing an entry with no
			// value.
			var cpt = entity.CptCode ?? context.Set<BillingCptCode>().FirstOrDefault(x => x.Id == entity.CptCodeId);
			if (cpt is null)
			{
				throw new InvalidOperationException($"Unable to find BillingCptCode for BillingRule_CptCode(BillingRuleId = {entity.BillingRuleId}, CptCodeId = {entity.CptCodeId})");
			}

			// For example, code "80053" named "CMP" gives "80053 - CMP".
			return $"{cpt.Code} - {cpt.Name}";
		}

		/// <summary>
		/// Gets the audit entry.
		/// </summary>
		/// <param name="mainForeignKey">The main foreign key.</param>
		/// <returns></returns>
		protected override BillingRuleAuditEntry GetAuditEntry(int mainForeignKey)
		{
			return new BillingRuleAuditEntry
			{
				BillingRuleId = mainForeignKey,
				LogType = LogType.BillingRule
			};
		}
	}
}
