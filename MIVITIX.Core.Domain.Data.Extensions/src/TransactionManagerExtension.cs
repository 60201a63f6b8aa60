/*
 * Derives payment figures and one target id from a transaction manager's amounts and its optional
 * patient, client and bill-type ids.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class TransactionManagerExtension
    {
        public static decimal SolidPaid(this TransactionManager self)
        {
            // Subtracts refunds and overpayment credit, so the result may be negative.
            return self.PaymentValue - self.RefundValue - self.OverpayementCreditAmount;
        }

        public static decimal AppliedPayment(this TransactionManager self)
        {
            // Clamped at zero, so a payment of 100 with 120 of overpayment credit gives 0, not
            // -20.
            return Math.Max(self.PaymentValue - self.OverpayementCreditAmount, decimal.Zero);
        }

        public static int TransferableId(this TransactionManager self)
        {
            // The patient id wins over the client id, which wins over the bill type id; if all
            // three are null, BillTypeId.Value throws InvalidOperationException.
            if (self.PatientId != null) return self.PatientId.Value;
            if (self.ClientId != null) return self.ClientId.Value;
            return self.BillTypeId.Value;
        }
    }
}
