using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentEntryForm
    {
        /// <summary>
        /// Cached row selectors and filters of the client payment grid.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool AlwaysTrue(PaymentClientDTO payment) => true;

            internal bool HasAvailableCreditAmount(PaymentClientDTO payment) => payment.AvailableCredit > 0m;

            internal bool HasNoAvailableCredit(PaymentClientDTO payment) => payment.AvailableCredit == 0m;

            internal bool HasPositiveNetBalance(PaymentClientDTO payment) => payment.NetBalance > 0m;

            internal bool HasPaymentOrCredit(PaymentClientDTO payment) => payment.Payment != 0m || payment.AppliedCredit != 0m;

            internal decimal GetNetBalance(PaymentClientDTO payment) => payment.NetBalance;

            internal decimal GetPaymentValue(PaymentClientDTO payment) => payment.Payment;

            internal int GetPaymentGroupId(PaymentClientDTO payment) => payment.Id;

            internal int GetOwnerId(PaymentClientDTO payment) => payment.Id;

            internal int GetTargetId(PaymentClientDTO payment) => payment.Id;
        }

        private sealed class LockedInvoiceLocker
        {
            public PaymentEntryForm Owner;
            public System.Collections.Generic.IEnumerable<int> InvoiceIds;

            internal void Lock()
            {
                // The invoices have left the grid: this form's locks on them are released in the
                // invoice area (as PaymentPostingForm's InvoiceLockReleaser does).
                Owner.ownedResources.ReleaseLocks<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(InvoiceIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice);
            }
        }
    }
}
