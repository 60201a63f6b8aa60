/*
 * Adds no settings of its own, so only the base map and EF conventions shape this entity.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Rules
{
    internal class M2MBillingModifierRuleCptCodeMap : LISEntityMap<M2MBillingModifierRuleCptCode>
    {
    }
}
