/*
 * Maps M2MTestRefLabResultBillingCptCode, tying each row to one result CPT code with a required
 * quantity.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using Domain.Data.Entities.Vendors.ReferenceLabs;

    internal class M2MTestRefLabResultBillingCptCodeMap : LISEntityMap<M2MTestRefLabResultBillingCptCode>
    {
        public M2MTestRefLabResultBillingCptCodeMap()
        {
            Property(m => m.Quantity).IsRequired();
            // ResultCptCodeId is a non-null foreign key, and ResultTestReferenceLabs is the
            // inverse collection.
            HasRequired(m => m.ResultCptCode).WithMany(c => c.ResultTestReferenceLabs).HasForeignKey(m => m.ResultCptCodeId);
        }
    }
}
