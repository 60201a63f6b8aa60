/*
 * Maps a link row between a billing price rule and a CPT code onto price rule audit data through
 * AuditM2MEntityMap overrides. BillingPriceRuleId keys a PriceRuleAuditEntry tagged with the
 * PriceRule log type. The constructor registers the CptCode navigation and the row's Quantity, and
 * GetValue renders the code as "Code - Name" under the label "CPT Codes".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.PriceRules
{
    public class M2MBillingPriceRuleCptCodeAuditMap : AuditM2MEntityMap<M2MBillingPriceRuleCptCode, PriceRuleAuditEntry>
    {
        public M2MBillingPriceRuleCptCodeAuditMap()
        {
            
            IncludeForeignProperty(x=>x.CptCode,
                cpt=>$"{cpt.Code} - {cpt.Name}");

            Include(x => x.Quantity);
        }

        protected override PriceRuleAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new PriceRuleAuditEntry
            {
                LogType = MIVITIX.Core.Shared.Enums.LogType.PriceRule,
                PriceRuleId = mainForeignKey
            };
        }

        protected override System.Func<M2MBillingPriceRuleCptCode, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.BillingPriceRuleId;
        }

        protected override string GetPropertyName() => "CPT Codes";

        protected override string GetValue(DbContext context, M2MBillingPriceRuleCptCode entity)
        {
            // The loaded CptCode navigation is used if present; otherwise the context's
            // BillingCptCode set is queried by the row's CptCodeId.
            var CptCode = entity.CptCode ?? context.Set<MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes.BillingCptCode>().FirstOrDefault(x=>x.Id==entity.CptCodeId);
            // A code that cannot be found fails here with both keys of the row in the message,
            // rather than going on to format a null.
            if (CptCode == null)
            {
                throw new System.InvalidOperationException($"Unable to find BillingCptCode for BillingPriceRule_CptCode(BillingPriceRuleId = {entity.BillingPriceRuleId}, CptCodeId = {entity.CptCodeId})");
            }
            return $"{CptCode.Code} - {CptCode.Name}";
        }
    }
}
