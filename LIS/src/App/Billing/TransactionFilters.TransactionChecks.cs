using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    /// <summary>
    /// Selection tests of ValidateSelection; each one is the test BillingTransactionsForm uses for
    /// the toolbar item with the same resource key.
    /// </summary>
    internal partial class TransactionFilters
    {
        // 273979/324078/332243/...: the row is an invoice.
        private static bool IsInvoiceNumberMissing(TransactionSearchDTO transaction)
        {
            return transaction.Type == BillingTransactionType.Invoice;
        }

        // 273831/273870: charge, payment or adjustment of a patient or insurance.
        private static bool IsAccountMissing(TransactionSearchDTO transaction)
        {
            if (transaction.Type != BillingTransactionType.InsuranceCharge && transaction.Type != BillingTransactionType.InsurancePayment && transaction.Type != BillingTransactionType.PatientBalanceAdjustment && transaction.Type != BillingTransactionType.PatientPayment)
            {
                return transaction.Type == BillingTransactionType.PatientCharge;
            }

            return true;
        }

        // 324078: the invoice was sent.
        private static bool IsAmountMissing(TransactionSearchDTO transaction)
        {
            return transaction.InvoiceSendingStatus.GetValueOrDefault() == BillingSendingStatus.Sent;
        }

        // 273979: the invoice is explicitly not sent.
        private static bool IsDateMissing(TransactionSearchDTO transaction)
        {
            BillingSendingStatus? status = transaction.InvoiceSendingStatus;
            return status.GetValueOrDefault() == BillingSendingStatus.NotSent & status.HasValue;
        }

        // 162639: every type except PatientBalanceAdjustment.
        private static bool IsStatusMissing(TransactionSearchDTO transaction)
        {
            return !(transaction.Type == BillingTransactionType.PatientBalanceAdjustment);
        }

        // 273870: billed to a client or an insurance.
        private static bool IsNoteMissing(TransactionSearchDTO transaction)
        {
            if (transaction.BillTo != BillingType.Client)
            {
                return transaction.BillTo == BillingType.Insurance;
            }

            return true;
        }

        // 273952: open invoice without patient responsibility.
        private static bool IsCustomerInvalid(TransactionSearchDTO transaction)
        {
            BillingInvoiceStatus? status = transaction.InvoiceStatus;
            if (!(status.GetValueOrDefault() == BillingInvoiceStatus.Unbilled & status.HasValue))
            {
                if (transaction.InvoiceStatus.GetValueOrDefault() != BillingInvoiceStatus.WithBalance)
                {
                    return false;
                }
            }

            return !transaction.PatientResponsability;
        }

        // 274368: open invoice with nothing applied yet.
        private static bool IsCurrencyInvalid(TransactionSearchDTO transaction)
        {
            BillingInvoiceStatus? status = transaction.InvoiceStatus;
            if (!(status.GetValueOrDefault() == BillingInvoiceStatus.Unbilled & status.HasValue))
            {
                if (transaction.InvoiceStatus.GetValueOrDefault() != BillingInvoiceStatus.WithBalance)
                {
                    return false;
                }
            }

            return transaction.Amount == transaction.Balance;
        }

        // 274325: unbilled or with balance.
        private static bool IsDateInvalid(TransactionSearchDTO transaction)
        {
            if (!(transaction.InvoiceStatus.GetValueOrDefault() == BillingInvoiceStatus.Unbilled & transaction.InvoiceStatus.HasValue))
            {
                return transaction.InvoiceStatus.GetValueOrDefault() == BillingInvoiceStatus.WithBalance;
            }

            return true;
        }

        // 273919/332243/184164: unbilled, with balance or paid.
        private static bool IsBillToInvalid(TransactionSearchDTO transaction)
        {
            BillingInvoiceStatus? status = transaction.InvoiceStatus;
            if (!(status.GetValueOrDefault() == BillingInvoiceStatus.Unbilled & status.HasValue) && transaction.InvoiceStatus.GetValueOrDefault() != BillingInvoiceStatus.WithBalance)
            {
                return transaction.InvoiceStatus.GetValueOrDefault() == BillingInvoiceStatus.Paid;
            }

            return true;
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Only invoices can be voided (BillingTransactionsForm.VoidSelectedInvoices).
            /// </summary>
            internal bool IsNotVoidable(TransactionSearchDTO transaction)
            {
                return transaction.Type != BillingTransactionType.Invoice;
            }
        }
    }
}
