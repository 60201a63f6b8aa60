/*
 * Totals the transactions on the grid by type and shows them in a modal balance summary dialog
 * when a bar item is clicked. A splash form locks the parent while the totals are built and is
 * closed before the dialog opens or when there are no rows.
 */
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class AccountManagementClientTransactionsView : ScannerForm
    {
        /// <summary>
        /// Supplies the grid rows read on each click, so it must be assigned before the handler
        /// runs.
        /// </summary>
        private IGridPresenter<AccountManagementClientTransactionsDTO> transactionsBinding;

        private void OnItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333246), false, false, ParentFormState.Locked);
            var r2 = transactionsBinding.GetRows().ToList();
            // With an empty grid the splash must still be closed, and no dialog is shown.
            if (!r2.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // Each total reads one type group; a type with no rows gives a null group, and ?? 0
            // makes its total zero.
            var transactionsBalance = r2
                .GroupBy(y => y.TransactionType)
                .ToList();
            // For invoice amounts 100, 0 and -40, InvoiceOrderAmount is 60, VoidedAmount is -40,
            // and RebilledAmount sums InvoiceRebillAmount of the zero-amount row.
            var model = new TransactionsBalance
            {
                InvoiceOrderAmount = transactionsBalance.FirstOrDefault(y => y.Key == BillingTransactionType.Invoice)?.Sum(x => x.Amount) ?? 0,
                InvoiceBalance = transactionsBalance.FirstOrDefault(y => y.Key == BillingTransactionType.Invoice)?.Sum(x => x.Balance) ?? 0,
                RebilledAmount = transactionsBalance.FirstOrDefault(y => y.Key == BillingTransactionType.Invoice)?.Where(y => y.Amount == 0).Sum(x => x.InvoiceRebillAmount) ?? 0,
                VoidedAmount = transactionsBalance.FirstOrDefault(y => y.Key == BillingTransactionType.Invoice)?.Where(y => y.Amount < 0).Sum(x => x.Amount) ?? 0,
                PaymentsAmount = transactionsBalance.FirstOrDefault(y => y.Key == BillingTransactionType.Payment)?.Sum(x => x.Amount) ?? 0,
                AdjusmentsAmount = transactionsBalance.FirstOrDefault(y => y.Key == BillingTransactionType.Adjustment)?.Sum(x => x.Amount) ?? 0,
                RefundsAmount = transactionsBalance.FirstOrDefault(y => y.Key == BillingTransactionType.Refund)?.Sum(x => x.Amount) ?? 0,
                CreditsAmount = transactionsBalance.FirstOrDefault(y => y.Key == BillingTransactionType.Credit)?.Sum(x => x.Amount) ?? 0
            };
            using (var f = new BalanceSummaryForm(model, false, false))
            {
                // Closing the splash before ShowDialogTracked keeps it from covering the modal
                // form, and the using block disposes the form after the dialog returns.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(f, this);
            }
        }
    }
}
