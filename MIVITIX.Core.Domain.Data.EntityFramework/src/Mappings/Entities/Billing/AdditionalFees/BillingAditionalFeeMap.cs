/*
 * Puts a unique index on BillingAditionalFee.Code.
 */
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.AdditionalFees
{
    class BillingAditionalFeeMap : LISEntityMap<BillingAditionalFee>
    {
        public BillingAditionalFeeMap()
        {
            // If the schema is built from this model, a second fee with an existing Code is
            // rejected by the database.
            HasIndex(b => b.Code).IsUnique();
        }
    }
}
