/*
 * Loads insurance payment rows into the form's invoiceTransactions grid source. Service calls run
 * on thread-pool threads while a splash form keeps this form locked. The pending-review handler
 * gets invoice ids from an invoice service and lets the user pick transactions in a dialog limited
 * to those ids. It then passes the chosen ids to RefreshPaymentsAsync. LoadPaymentsAsync and
 * RefreshPaymentsAsync both end by refreshing the view, disabling select-all and clearing grid
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        /// <summary>
        /// The splash opens before the service query and closes only after the dialog is built and
        /// set to its default mode, just before the dialog is shown.
        /// </summary>
        private async void OnPendingReviewClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var invoiceService =
                MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                    .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                    .Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>())
            {
                // The query runs off the UI thread; after the await, the handler resumes on the UI
                // context, where the dialog is created.
                var pendingReviewIds = await Task<List<int>>.Run(() =>
                {
                    return invoiceService.GetInvoicesIdsWithPendingReviewPayments();
                });
                // The predicate admits only transactions whose Id is in the pending-review list;
                // List.Contains scans that list once for each transaction tested.
                using (var transactionsForm = new BillingTransactionsForm(true, t => pendingReviewIds.Contains(t.Id), true, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    transactionsForm.SetDefaultMode();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactionsForm, this);

                    // Ids already visible in the grid are dropped inside RefreshPaymentsAsync, so
                    // a selection that is empty or already shown changes nothing.
                    await RefreshPaymentsAsync(transactionsForm.GetSelectedTransactions().Select(_ => _.Id).ToList());
                }
            }
        }

        /// <summary>
        /// The form is built on the calling thread, and the responsibility update runs on a
        /// thread-pool thread with id as OrderId and isActive as ApplyDefaults. The form is
        /// returned only after that work finishes.
        /// </summary>
        private static async Task<InsurancePaymentForm> CreateFormAsync(
            int id,
            BillingTransactionType transactionType,
            bool isActive)
        {
            var poster = new InsurancePaymentForm();
            await Task.Run(() =>
            {
                new ResponsibilityUpdateContext { Poster = poster, OrderId = id, BillingType = transactionType, ApplyDefaults = isActive }.ApplyResponsibilityUpdate();
            });

            return poster;
        }

        private async Task LoadPaymentsAsync(IEnumerable<int> paymentIds)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var paymentService =
                MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                    .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                    .Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService
                    >())
            {
                var allPaymentBalanceReportDTOs = await
                    Task<List<PaymentInsuranceDTO>>.Run(() =>
                    {
                        return paymentService.GetImportedTransactions(paymentIds);
                    });
                if (allPaymentBalanceReportDTOs.Any())
                {
                    // Only visible rows are compared, and the match is on PaymentIdentifier rather
                    // than Id.
                    var existingIdentifiers = (from payment in invoiceTransactions.GetVisibleRows() select payment.PaymentIdentifier).ToList();
                    List<PaymentInsuranceDTO> newPayments = new List<PaymentInsuranceDTO>();
                    foreach (var payment in allPaymentBalanceReportDTOs)
                    {
                        // Example: visible identifiers {A, B} and fetched {B, C} add only C. Two
                        // fetched records that share a new identifier are both added, since only
                        // the pre-existing list is checked.
                        if (!existingIdentifiers.Contains(payment.PaymentIdentifier))
                            newPayments.Add(payment);
                    }
                    invoiceTransactions.AddRange(newPayments);
                }
                // The view is refreshed and selection cleared even when the service returned
                // nothing.
                invoiceTransactions.RefreshView();
                expressGrid.EnableSelectAll(false);
                expressGrid.UnSelectAllRow();
            }
            SplashHelper.CloseSplash(true);
        }

        private async Task RefreshPaymentsAsync(IEnumerable<int> paymentIds)
        {
            // Example: ids {5, 7, 9} with row 7 visible leave {5, 9}. If nothing remains, there is
            // no splash, no service call and no view refresh.
            var invoiceIds = (paymentIds.Except(from payment in invoiceTransactions.GetVisibleRows()
                                                select payment.Id)).ToList();
            if (invoiceIds.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                using (var paymentService =
                    MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                        .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                        .Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService
                            >())
                {
                    var duplicatedTransactionReport = await
                        Task<IList<PaymentInsuranceDTO>>.Run(() =>
                        {
                            return paymentService.GetInvoicesInfo(invoiceIds);
                        });
                    if (duplicatedTransactionReport.Any())
                    {
                        // FilterRows is called once per fetched record, matching rows on its
                        // PaymentIdentifier, before any fetched record is added.
                        foreach (var targetPayment in duplicatedTransactionReport)
                            invoiceTransactions.FilterRows(x => x.PaymentIdentifier == targetPayment.PaymentIdentifier);
                        // Every fetched record is added; no existing-identifier check is made
                        // here, unlike in LoadPaymentsAsync.
                        invoiceTransactions.AddRange(duplicatedTransactionReport.ToList());
                    }
                    invoiceTransactions.RefreshView();
                    expressGrid.EnableSelectAll(false);
                    expressGrid.UnSelectAllRow();
                }
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
