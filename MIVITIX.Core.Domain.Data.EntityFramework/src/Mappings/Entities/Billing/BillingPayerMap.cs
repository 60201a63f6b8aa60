/*
 * Maps BillingPayer with a unique Code index and one-way many-to-many links to order tests and
 * requisition tests.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing
{
    internal class BillingPayerMap : LISEntityMap<BillingPayer>
    {
        public BillingPayerMap()
        {
            HasIndex(b => b.Code).IsUnique();


            HasMany(b => b.OrderTests).WithMany().Map(m =>
            {
                // Only the table name is fixed here, so the join table's key columns get EF's
                // default names.
                m.ToTable("M2MBillingPayerOrderTests");
            });


            HasMany(b => b.RequisitionTests).WithMany().Map(m =>
            {
                m.ToTable("M2MBillingPayerRequisitionTests");
            });
        }
    }
}
