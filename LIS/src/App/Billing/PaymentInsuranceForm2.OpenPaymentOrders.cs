/*
 * Opens billing orders for the insurance payments in the grid, and runs the save flow. The save
 * flow loads the invoices that have pending review payments and lets the user pick transactions in
 * a dialog. It then drops ids whose invoices are locked, with a warning, and processes the rest. A
 * splash screen is shown before each slow step and closed before any dialog or processing.
 * CreateAsync builds a form and finishes processing the given ids before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        /// <summary>
        /// Opens the billing orders of the checked insurance payments
        /// </summary>
        private async void OpenCheckedPaymentOrders()
        {
            // Takes every row returned by GetRows; the list is materialized so Any and Select
            // enumerate it only once.
            List<PaymentInsuranceDTO> checkedPayments = this.insurancePayments.GetRows().ToList();

            if (checkedPayments.Any())
            {
                List<int> orderIds = checkedPayments.Select(x => x.OrderId).ToList();

                // Shown before the await so the user sees progress while the orders are loaded.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                using (BillingOrdersForm ordersForm = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.ToBePosted, false))
                {
                    // Closed before the modal dialog opens, so the splash does not stay over it.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(ordersForm, this);
                }
            }
        }

        /// <summary>
        /// Lets the user select transactions of the pending review invoices and processes them
        /// </summary>
        private async void OnSaveClicked()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (InvoiceInsuranceService invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                // Runs on a worker thread to keep the UI responsive. It is materialized before the
                // dialog's filter uses it.
                List<int> invoiceIds = await Task.Run(() => invoiceService.GetInvoicesIdsWithPendingReviewPayments().ToList());

                // The predicate limits the dialog to transactions whose Id is among the pending
                // review invoice ids.
                using (BillingTransactionsForm transactionsForm = new BillingTransactionsForm(true, x => invoiceIds.Contains(x.Id), true, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    transactionsForm.SetDefaultMode();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactionsForm, this);

                    // Read after the modal dialog returns, so it reflects the user's final
                    // selection.
                    List<int> transactionIds = transactionsForm.GetSelectedTransactions().Select(t => t.Id).ToList();

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                    IEnumerable<int> allowedIds = await ResolveChargeIdsAsync(transactionIds);

                    // Empty when nothing was selected or every selected id was locked; the splash
                    // is closed and nothing is processed.
                    if (!allowedIds.Any())
                    {
                        SplashHelper.CloseSplash(true);
                        return;
                    }

                    SplashHelper.CloseSplash(true);
                    await ProcessSelectedChargesAsync(allowedIds);
                }
            }
        }

        /// <summary>
        /// Removes the ids of locked invoices and warns about them
        /// </summary>
        private async Task<IEnumerable<int>> ResolveChargeIdsAsync(IEnumerable<int> transactionIds)
        {
            if (!transactionIds.Any())
            {
                // Returns early so no lock lookup is made for an empty selection.
                return Enumerable.Empty<int>();
            }

            Dictionary<int, string> lockedInvoices = await MapChargeDescriptionsAsync(transactionIds);
            List<int> allowedIds = transactionIds.ToList();

            if (lockedInvoices.Any())
            {
                var lockedIds = lockedInvoices.Keys.Distinct();
                // Except also removes duplicates. For example, ids {5, 7, 9} with 7 locked leave
                // {5, 9}.
                allowedIds = transactionIds.Except(lockedIds).ToList();
                ShowConcurrenceWarning(lockedInvoices);
            }

            // Called only with the ids that remain after filtering.
            await Task.Run(() => dataLoader.GetLockedIds<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(allowedIds));

            return allowedIds;
        }

        private async Task<Dictionary<int, string>> MapChargeDescriptionsAsync(IEnumerable<int> transactionIds)
        {
            return await Task.Run
            (
                () =>
                {
                    // Runs on a worker thread. Each key is an id that is locked in the invoice
                    // area, and its value is the text passed to the concurrence warning.
                    return dataLoader.GetLockOwners<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(transactionIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice);
                }
            );
        }

        /// <summary>
        /// Creates the form and processes the given charges
        /// </summary>
        public static async Task<PaymentInsuranceForm2> CreateAsync(IEnumerable<int> ids)
        {
            PaymentInsuranceForm2 view = new PaymentInsuranceForm2();
            // Awaited so the caller receives the form only after the charges have been processed.
            await view.ProcessSelectedChargesAsync(ids);
            return view;
        }
    }
}
