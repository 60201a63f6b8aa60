/*
 * Lets the user pick patient payment transactions that still carry a balance, drops ids reported
 * as locked, and loads patient payments for the rest. The picker runs as a modal dialog, with a
 * splash shown before it opens and again while ids are filtered. ProcessIdsAsync first asks for
 * locked names and warns about them, then returns closure.InvoiceIds as left by
 * GetLockedInvoiceIds on a worker thread. ProcessOnlinePaymentAsync reuses that filter on a new
 * form before applying an online payment.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class PaymentPostingForm : ScannerForm
    {
        private async void LoadPayments()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Only payments billed to the patient, on open or completed invoices, with a balance
            // above zero, are offered.
            Expression<Func<vwTransactions, bool>> whereClause = r => r.Type == BillingTransactionType.Payment && r.BillTo == BillingType.Patient &&
                (r.InvoiceStatus == BillingInvoiceStatus.Completed || r.InvoiceStatus == BillingInvoiceStatus.Open) && r.Balance > 0;
            List<TransactionSearchDTO> selectedTransactions;
            using (BillingTransactionsForm searchForm = new BillingTransactionsForm(false, whereClause, true, false, BillingTransactionsForm.FormKinds.Off, false, null))
            {
                // The splash is closed before the dialog opens, so it does not stay up while the
                // user picks.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(searchForm, this);
                selectedTransactions = searchForm.GetSelectedTransactions().ToList();
            }
            var transactionIds = selectedTransactions.Select(t => t.Id).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            List<int> payableIds = await this.ProcessIdsAsync(transactionIds);
            SplashHelper.CloseSplash(true);
            // When every selected id was excluded or nothing was picked, no payments are loaded.
            if (payableIds.Any())
            {
                await this.GetPatientPaymentsAsync(payableIds);
            }
        }

        private async Task<List<int>> ProcessIdsAsync(IEnumerable<int> ids)
        {
            var closure = new ExcludedIdsClosure { Owner = this };
            // Empty input returns at once, without any lock lookup.
            if (!ids.Any())
            {
                return new List<int>();
            }
            Dictionary<int, string> lockedInvoices = await this.BuildIdNameMapAsync(ids);
            closure.InvoiceIds = ids.ToList();
            if (lockedInvoices.Any())
            {
                // For example, ids {1,2,3} with locked key 2 leave {1,3}, and a warning lists the
                // locked entry.
                IEnumerable<int> lockedIds = lockedInvoices.Keys.Distinct();
                closure.InvoiceIds = ids.Except(lockedIds).ToList();
                this.ShowConcurrencyWarning(lockedInvoices);
            }
            await Task.Run(() => closure.GetLockedInvoiceIds());
            return closure.InvoiceIds;
        }

        private async Task<Dictionary<int, string>> BuildIdNameMapAsync(IEnumerable<int> ids)
        {
            var query = new LockedInvoiceNamesQuery { Owner = this, InvoiceIds = ids };
            return await Task.Run(() => query.GetLockedInvoiceNames());
        }

        public static async Task<PaymentPostingForm> ProcessOnlinePaymentAsync(bool useCache, IEnumerable<int> paymentIds, OnlinePaymentDTO payment)
        {
            var form = new PaymentPostingForm(useCache);
            List<int> ids = await form.ProcessIdsAsync(paymentIds);
            await form.GetPatientPaymentsAsync(ids);
            // The online payment is applied only after the filtered payments have loaded.
            form.ApplyOnlinePayment(payment);
            return form;
        }
    }
}
