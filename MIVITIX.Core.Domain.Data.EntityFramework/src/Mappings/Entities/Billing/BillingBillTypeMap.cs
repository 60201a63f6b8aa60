/*
 * Maps BillingBillType with a unique Code index and two many-to-many links stored in join tables
 * named here. The payer link can be navigated from both sides.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing
{
    internal class BillingBillTypeMap : LISEntityMap<BillingBillType>
    {
        public BillingBillTypeMap()
        {
            HasIndex(b => b.Code).IsUnique();

            HasMany(b => b.Payers).WithMany(p => p.BillTypes).Map(m =>
            {
                m.ToTable("M2MBillingBillTypePayer");
                m.MapLeftKey("BillTypeId");
                m.MapRightKey("PayerId");
            });

            // WithMany() has no argument here, so travel fees hold no back-reference to bill types
            // and the link can only be walked from the bill type.
            HasMany(b => b.TravelFees).WithMany().Map(m =>
            {
                m.ToTable("M2MBillingBillTypeTravelFee");
                m.MapLeftKey("BillTypeId");
                m.MapRightKey("TravelFeeId");
            });

        }
    }
}
