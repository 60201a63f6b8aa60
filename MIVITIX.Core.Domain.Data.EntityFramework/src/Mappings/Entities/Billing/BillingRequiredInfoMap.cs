/*
 * Registers RequiredInfo in the model and adds no settings of its own to what the base map gives.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing
{
    internal class BillingRequiredInfoMap : LISEntityMap<RequiredInfo>
    {
        public BillingRequiredInfoMap()
        {
        }
    }
}
