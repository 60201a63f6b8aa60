/*
 * Maps M2MTestRefLabOrderBillingCptCode, tying each row to one order CPT code with a required
 * quantity.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using Domain.Data.Entities.Vendors.ReferenceLabs;

    internal class M2MTestRefLabOrderBillingCptCodeMap : LISEntityMap<M2MTestRefLabOrderBillingCptCode>
    {
        public M2MTestRefLabOrderBillingCptCodeMap()
        {
            Property(m => m.Quantity).IsRequired();
            // OrderCptCodeId is a non-null foreign key, and OrderTestReferenceLabs is the inverse
            // collection.
            HasRequired(m => m.OrderCptCode).WithMany(c => c.OrderTestReferenceLabs).HasForeignKey(m => m.OrderCptCodeId);
        }
    }
}
