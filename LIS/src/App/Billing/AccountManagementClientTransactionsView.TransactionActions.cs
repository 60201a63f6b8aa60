/*
 * Handlers for actions on a client account's transactions grid. Most read the selected rows from
 * transactionsBinding, and the credit action uses the client chosen in transactionFilter. Each
 * handler shows a locked splash, awaits an async form factory or data load, then closes the splash
 * just before opening the modal dialog with ShowDialogTracked. The payment and adjust handlers
 * call RefreshAccount once their dialog closes. All handlers are async void, so exceptions never
 * reach a caller.
 */
namespace App.Billing
{
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Helpers;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    internal partial class AccountManagementClientTransactionsView : ScannerForm
    {
        /// <summary>
        /// The ids are copied into a list before the await, so later selection changes don't affect
        /// the helper call.
        /// </summary>
        private async void SelectTransactionDocuments()
        {
            var selectedIds = transactionsBinding.GetRowIds().ToList();

            await ExpressDocumentHelper.SelectTransactionDocuments(this, selectedIds);
        }

        private async void PaymentItemClick()
        {
            // With nothing selected, no splash or dialog is shown.
            if (!transactionsBinding.GetRowIds().Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Only the first selected row's type picks the dialog. For example, if a revenue row
            // comes first, InvoiceForm2 opens for that row's id alone, even when other rows of
            // other types are selected.
            switch (transactionsBinding.GetRows().Select(t => t.TransactionType).First())
            {
                case BillingTransactionType.RevenueType:

                    using (var invoiceForm = await InvoiceForm2.CreateAsync(transactionsBinding.GetRowIds().First()))
                    {
                        // The splash stays up through the async form creation and closes only once
                        // the form exists.
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
                    }

                    break;

                case BillingTransactionType.ExpenseType:

                    // This branch closes the splash shown above before the dialog.
                    SplashHelper.CloseSplash(true);
                    this.ShowPaymentDialog();
                    break;

                default:

                    // Opens payment entry for the first selected id only.
                    using (var paymentForm = new PaymentEntryForm(transactionsBinding.GetRowIds().First(), false))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(paymentForm, this);
                    }

                    break;
            }

            // Runs after every branch, including the expense dialog.
            this.RefreshAccount();
        }

        private async void PrintItemClick()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401470), false, false, ParentFormState.Locked);

            // All selected ids are sent together, and the account is not refreshed afterwards.
            using (var form = await PaymentEntryForm.OpenForInvoicesAsync(transactionsBinding.GetRowIds(), false, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private async void AdjustItemClick()
        {
            var transactions = transactionsBinding.GetRows().ToList();

            if (!transactions.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Row ids are gathered on a thread-pool thread from the list already built above.
            List<int> invoiceIds = await Task.Run(() => transactions.Select(t => t.Id).ToList());

            using (var form = await BillingOrdersForm.ProcessOrdersAsync(invoiceIds, BillingStatus.All, true))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                // The refresh runs while the form is still undisposed, inside the using block.
                this.RefreshAccount();
            }
        }

        private async void CreditItemClick()
        {
            // This splash locks the parent form rather than this view.
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);

            // The id is held in a local so the filter lambda uses the value at click time.
            var clientId = transactionFilter.SelectedId.Value;

            using (var form = new PerDiemTransactionsForm(t => t.ClientId == clientId))
            {
                // Search results load before the splash closes and the dialog opens.
                await form.LoadSearchResultsAsync();

                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }
    }
}
