/*
 * Lets the user pick patient invoices that still owe money and brings their patients into this
 * payment form. SearchTransactions shows a splash, opens a transaction picker restricted by an
 * expression filter, and takes one patient id per selected row. ResolveIdsAsync removes ids that
 * ResolveNamesAsync reports as busy, warns about them, and takes invoice locks on the rest through
 * paymentSession. CreateAsync runs the same resolution for a new form before applying an online
 * payment.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {
        private async void SearchTransactions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The picker only offers patient-billed invoices that are open or partially paid with
            // a balance above zero.
            Expression<Func<vwTransactions, bool>> filter = transaction =>
                transaction.Type == BillingTransactionType.Invoice
                && transaction.BillTo == BillingType.Patient
                && (transaction.InvoiceStatus == BillingInvoiceStatus.Open || transaction.InvoiceStatus == BillingInvoiceStatus.PartiallyPaid)
                && transaction.Balance > 0;

            List<TransactionSearchDTO> selectedTransactions;
            using (var transactionsForm = new BillingTransactionsForm(false, filter, true, false, BillingTransactionsForm.FormKinds.Off, false, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(transactionsForm, this);
                // The selection is copied to a list before the using block disposes the picker.
                selectedTransactions = transactionsForm.GetSelectedTransactions().ToList();
            }

            // Each selected row gives one id, so two invoices for one patient yield a repeated id.
            List<int> ids = selectedTransactions.Select(transaction => transaction.PatientId.Value).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            List<int> availableIds = await ResolveIdsAsync(ids);
            // An empty result closes the splash and stops here.
            if (!availableIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            SplashHelper.CloseSplash(true);
            await AddMissingPatientsAsync(availableIds);
        }

        private async Task<List<int>> ResolveIdsAsync(IEnumerable<int> ids)
        {
            // Empty input returns an empty list with no lookup or locking.
            if (!ids.Any())
                return new List<int>();

            Dictionary<int, string> concurrentUsers = await ResolveNamesAsync(ids);
            List<int> availableIds = ids.ToList();
            if (concurrentUsers.Any())
            {
                IEnumerable<int> busyIds = concurrentUsers.Keys.Distinct();
                // Except also removes duplicates: ids [5, 5, 8] with busy key 8 give [5], while
                // with no busy keys the list stays [5, 5, 8].
                availableIds = ids.Except(busyIds).ToList();
                ShowConcurrenceWarning(concurrentUsers);
            }

            // Locks are taken only on the remaining ids, on a pool thread so the UI thread stays
            // free.
            await Task.Run(() => paymentSession.AcquireLocks<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(availableIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice));
            return availableIds;
        }

        /// <summary>
        /// Ids are resolved and patients added before the online payment is applied.
        /// </summary>
        internal static async Task<PatientPaymentForm> CreateAsync(bool reload, IEnumerable<int> ids, OnlinePaymentDTO payment)
        {
            var form = new PatientPaymentForm(reload);
            List<int> availableIds = await form.ResolveIdsAsync(ids);
            await form.AddMissingPatientsAsync(availableIds);
            form.ApplyOnlinePayment(payment);
            return form;
        }
    }
}
