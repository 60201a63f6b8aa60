/*
 * Maps the archived BilledPaymentOnHold entity, which connects a payment on hold, through that
 * payment's BilledPayments collection, to one billed entity.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BilledPaymentOnHoldMap : LISEntityMap<BilledPaymentOnHold>
    {
        public BilledPaymentOnHoldMap()
        {
            // Cascade is off, so a payment on hold cannot be deleted while billed payments still
            // point at it.
            HasRequired(t=> t.PaymentOnHold)
                .WithMany(m=>m.BilledPayments)
                .HasForeignKey(t=>t.PaymentOnHoldId)
                .WillCascadeOnDelete(false);

            HasRequired(t => t.BilledEntity)
                .WithMany()
                .HasForeignKey(t => t.BilledEntityId);
        }
    }
}
