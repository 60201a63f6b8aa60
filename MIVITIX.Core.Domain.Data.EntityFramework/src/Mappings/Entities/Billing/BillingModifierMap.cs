/*
 * Maps BillingModifier with a unique index on Code, so the database rejects duplicate modifier
 * codes.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing
{
    internal class BillingModifierMap : LISEntityMap<BillingModifier>
    {
        public BillingModifierMap()
        {
            HasIndex(b => b.Code).IsUnique();
        }
    }
}
