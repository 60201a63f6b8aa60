/*
 * Maps the obsolete TransactionManager entity, which may point at a payment, adjustment, refund, a
 * credit it draws on and a credit created from an overpayment. Every link is optional, so each
 * foreign key may be null.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class TransactionManagerMap : LISEntityMap<TransactionManager>
    {
         public TransactionManagerMap()
        {
            // Cascade is turned off here and for the adjustment and refund, so deleting one of
            // those rows does not delete the transaction managers that point at it.
            HasOptional(t => t.Payment)
               .WithMany(m => m.TransactionManagers)
               .HasForeignKey(t => t.PaymentId)
               .WillCascadeOnDelete(false);

            HasOptional(t => t.Adjustment)
               .WithMany(m => m.TransactionManagers)
               .HasForeignKey(t => t.AdjustmentId)
               .WillCascadeOnDelete(false);

            HasOptional(t => t.Refund)
               .WithMany(m => m.TransactionManagers)
               .HasForeignKey(t => t.RefundId)
               .WillCascadeOnDelete(false);


            // Two links target the credit type, so each one has its own inverse collection to keep
            // the relationships apart.
            HasOptional(t => t.Credit)
              .WithMany(m=>m.UsedFromTransactionManagers)
              .HasForeignKey(t => t.CreditId)
              .WillCascadeOnDelete(false);


            HasOptional(t => t.OverpayementCredit)
              .WithMany(m=>m.CreatedFromTransactionManagers)
              .HasForeignKey(t => t.OverpaymentCreditId);
        }
    }
}
