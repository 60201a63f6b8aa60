/*
 * Configures two archived billing entities: adjustments attached to a billed entity and
 * adjustments attached to a payment on hold. The first map sets its required columns, its table
 * name and three relationships that all cascade deletes. The second only ties each on-hold
 * adjustment to its payment on hold.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BilledEntityAdjustmentMap : LISEntityMap<BilledEntityAdjustment>
    {
        public BilledEntityAdjustmentMap()
        {
            Property(t => t.GroupCode)
                .IsRequired();

            Property(t => t.Amount)
                .IsRequired();

            ToTable("BilledEntityAdjustments");

            // With cascade on, deleting a reason code also deletes every adjustment that uses it.
            HasRequired(t => t.ReasonCode)
                .WithMany()
                .HasForeignKey(t => t.ReasonCodeId)
                .WillCascadeOnDelete(true);

            HasOptional(t => t.TransactionManager)
                .WithMany()
                .HasForeignKey(t => t.TransactionManagerId)
                .WillCascadeOnDelete(true);

            HasRequired(t => t.BilledEntity)
                .WithMany(t => t.InsuranceAdjusments)
                .HasForeignKey(t => t.BilledEntityId)
                .WillCascadeOnDelete(true);
        }
    }

    [Obsolete("This wont be used anymore.", false)]
    class BilledEntityAdjustmentOnHoldMap : LISEntityMap<BilledEntityAdjustmentOnHold>
    {
        public BilledEntityAdjustmentOnHoldMap()
        {
            // No table name is set here, unlike in the map above.
            HasRequired(t => t.BilledPaymentOnHold)
                .WithMany(m => m.Adjusments)
                .HasForeignKey(t => t.BilledPaymentOnHoldId);
        }
    }

}
