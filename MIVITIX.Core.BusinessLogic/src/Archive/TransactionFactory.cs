/*
 * Maps a Transaction to the business object for its TransactionType, and delegates invoices to
 * InvoiceFactory.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;

namespace MIVITIX.Core.BusinessLogic.Archive
{
    [Obsolete("This wont be used anymore.")]
    public static class TransactionFactory
    {
        public static TransactionBusinessObject GetTransactionType(Transaction transaction)
        {
            // The case is chosen by the TransactionType value, and the entity is then cast with
            // as. A value that does not match the entity's class therefore passes null to the
            // constructor.
            switch (transaction.TransactionType)
            {
                case Shared.Enums.TransactionType.Payment:
                    return new PaymentBusinessObject(transaction as Payment);
                case Shared.Enums.TransactionType.InvoicePerDiem:
                    return new InvoicePerDiemBusinessObject(transaction as InvoicePerDiem);
                case Shared.Enums.TransactionType.Adjustment:
                    return new AdjustmentBusinessObject(transaction as Adjustment);
                case Shared.Enums.TransactionType.Refund:
                    return new RefundBusinessObject(transaction as Refund);
                case Shared.Enums.TransactionType.Credit:
                    return new CreditBusinessObject(transaction as Credit);
                case Shared.Enums.TransactionType.Invoice:
                    return InvoiceFactory.GetInvoice(transaction as Domain.Data.Entities.Archive.InvoiceBase);
                // Any other TransactionType value gets no business object, and the caller receives
                // null.
                default:
                    return null;
            }
        }
    }
}
