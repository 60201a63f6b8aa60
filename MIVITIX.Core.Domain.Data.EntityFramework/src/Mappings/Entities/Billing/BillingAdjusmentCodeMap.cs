/*
 * Configures the EF mapping for BillingAdjusmentCode and adds a unique index, so no two rows can
 * share a Code.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing
{
    internal class BillingAdjusmentCodeMap : LISEntityMap<BillingAdjusmentCode>
    {
        public BillingAdjusmentCodeMap()
        {
            HasIndex(b => b.Code).IsUnique();
        }
    }
}
