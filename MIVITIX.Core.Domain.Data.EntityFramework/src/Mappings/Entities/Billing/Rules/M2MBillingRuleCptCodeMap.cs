/*
 * Adds no settings of its own, so only the base map and EF conventions shape this entity.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Rules
{
    internal class M2MBillingRuleCptCodeMap : LISEntityMap<M2MBillingRuleCptCode>
    {
    }
}
