/*
 * Lets the user pick payer invoices that are waiting or waiting for confirmation, then locks and
 * loads the ones not already locked. Selected ids pass through CollectIdsAsync, which asks for
 * existing lock owners, drops those ids with a warning and acquires locks on the rest.
 * RefreshInvoicesAsync then loads the kept ids. CreateForOnlinePaymentAsync follows the same
 * lock-and-load path without the dialog, then applies an online payment.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PaymentEntryForm : ScannerForm
    {
        private async void simpleButtonStart_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            Expression<Func<vwTransactions, bool>> predicate = x => x.Type == 0 && x.BillTo == MIVITIX.Core.Shared.Enums.BillingType.Payer && (x.InvoiceStatus == BillingInvoiceStatus.Waiting || x.InvoiceStatus == BillingInvoiceStatus.WaitingForConfirmation);
            List<TransactionSearchDTO> searchData;
            using (var f = new BillingTransactionsForm(true, predicate, true, false, BillingTransactionsForm.FormKinds.Off, false, null))
            {
                // The splash is closed before the modal dialog opens, so it does not stay over the
                // dialog while the user chooses.
                SplashHelper.CloseSplash(true);
                DialogResult res = WinFormsHelpers.ShowDialogTracked(f, this);
                // The selection is read inside the using block, before the dialog form is
                // disposed.
                searchData = f.GetSelectedTransactions().ToList();
            }
            List<int> transactionIds = searchData.Select(x => x.Id).ToList();

            // The splash is shown again while lock owners are looked up and locks are acquired off
            // the UI thread.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var codeTransactionIds = await CollectIdsAsync(transactionIds);

            // No ids are left when nothing was selected or every selected id was locked. The
            // splash is closed on this path too, before returning without a refresh.
            if (!codeTransactionIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            SplashHelper.CloseSplash(true);
            await RefreshInvoicesAsync(codeTransactionIds);
        }

        private async Task<List<int>> CollectIdsAsync(IEnumerable<int> transactionIds)
        {
            // Empty input returns at once, so no lock lookup or acquisition runs.
            if (!transactionIds.Any())
                return new List<int>();

            // Keys are ids that already have a lock owner. For example, selecting [4, 9] with 9
            // locked leaves [4] and warns about 9.
            var lockedTransactions = await LoadInvoiceNamesAsync(transactionIds);

            var codeTransactionIds = transactionIds.ToList();
            if (lockedTransactions.Any())
            {
                var lockedIds = lockedTransactions.Keys.Distinct();
                // Except also drops repeated ids. [5, 7, 7] with 7 locked gives [5].
                codeTransactionIds = transactionIds.Except(lockedIds).ToList();
                ShowInvoiceConcurrenceWarning(lockedTransactions);
            }

            // The ids kept are locked for this form (the locks are released as invoices leave it).
            await Task.Run(() => ownedResources.AcquireLocks<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(codeTransactionIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice));

            return codeTransactionIds;
        }

        private async Task<Dictionary<int, string>> LoadInvoiceNamesAsync(IEnumerable<int> transactionIds)
        {
            return await Task.Run(() => ownedResources.GetLockOwners<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(transactionIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice));
        }

        /// <summary>
        /// Builds the form without showing it. Invoices are loaded before the payment is applied,
        /// and locked ids are skipped with the same warning.
        /// </summary>
        internal static async Task<PaymentEntryForm> CreateForOnlinePaymentAsync(bool sandbox, IEnumerable<int> transactionIds, OnlinePaymentDTO payment)
        {
            var processor = new PaymentEntryForm(sandbox);
            var codeTransactionIds = await processor.CollectIdsAsync(transactionIds);
            await processor.RefreshInvoicesAsync(codeTransactionIds);
            processor.ApplyOnlinePayment(payment);
            return processor;
        }
    }
}
