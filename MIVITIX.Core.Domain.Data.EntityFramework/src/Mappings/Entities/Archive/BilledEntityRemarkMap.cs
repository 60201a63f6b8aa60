/*
 * Configures archived remarks tied to a billed entity and remarks tied to a payment on hold, in
 * the same way as the adjustment maps. Each BilledEntityRemark needs a group code, a reason code
 * and a billed entity, may have a transaction manager, and is deleted along with any of those
 * three that it points at.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BilledEntityRemarkMap : LISEntityMap<BilledEntityRemark>
    {
        public BilledEntityRemarkMap()
        {
            Property(t => t.GroupCode)
                .IsRequired();

            ToTable("BilledEntityRemarks");

            HasRequired(t => t.ReasonCode)
                .WithMany()
                .HasForeignKey(t => t.ReasonCodeId)
                .WillCascadeOnDelete(true);

            // This link is optional but still cascades, so deleting a transaction manager removes
            // its remarks instead of clearing TransactionManagerId.
            HasOptional(t => t.TransactionManager)
                .WithMany()
                .HasForeignKey(t => t.TransactionManagerId)
                .WillCascadeOnDelete(true);

            HasRequired(t => t.BilledEntity)
                .WithMany(t => t.InsuranceRemarks)
                .HasForeignKey(t => t.BilledEntityId)
                .WillCascadeOnDelete(true);
        }
    }

    [Obsolete("This wont be used anymore.", false)]
    class BilledEntityRemarkOnHoldMap : LISEntityMap<BilledEntityRemarkOnHold>
    {
        public BilledEntityRemarkOnHoldMap()
        {
            HasRequired(t => t.BilledPaymentOnHold)
                .WithMany(m => m.Remarks)
                .HasForeignKey(t => t.BilledPaymentOnHoldId);
        }
    }
}
