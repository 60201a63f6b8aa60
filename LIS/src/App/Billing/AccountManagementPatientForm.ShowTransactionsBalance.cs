/*
 * Totals the rows currently in the transaction source by transaction type and shows them in a
 * modal balance summary dialog, with a splash screen locking the form while it works. Rows are
 * grouped once by type; each total finds its group and sums Amount or Balance. The splash is
 * closed on both exit paths: right away when there are no rows, otherwise just before the dialog
 * opens.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Linq;

namespace App.Billing
{
    internal partial class AccountManagementPatientForm : ScannerForm
    {
        private void ShowTransactionsBalance(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333246), false, false, ParentFormState.Locked);
            var transactions = transactionSource.GetRows().ToList();
            // With no rows no dialog is shown, so the splash must be closed here or the form would
            // stay locked.
            if (!transactions.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            var transactionsGroupingByType = transactions.GroupBy(q => q.TransactionType).ToList();
            // A type with no rows has no group, so the null-conditional yields null and the total
            // falls back to zero. Rebilled and voided amounts are subsets of the invoice amounts:
            // invoices of 100 (voided) and 50 give InvoiceOrderAmount 150 and VoidedAmount 100.
            var balance = new TransactionsBalance
            {
                InvoiceOrderAmount = transactionsGroupingByType.FirstOrDefault(q => q.Key == BillingTransactionType.Invoice)?.Sum(q => q.Amount) ?? decimal.Zero,
                InvoiceBalance = transactionsGroupingByType.FirstOrDefault(q => q.Key == BillingTransactionType.Invoice)?.Sum(q => q.Balance) ?? decimal.Zero,
                RebilledAmount = transactionsGroupingByType.FirstOrDefault(q => q.Key == BillingTransactionType.Invoice)?.Where(q => q.IsRebilled == true).Sum(q => q.Amount) ?? decimal.Zero,
                VoidedAmount = transactionsGroupingByType.FirstOrDefault(q => q.Key == BillingTransactionType.Invoice)?.Where(q => q.IsVoided == true).Sum(q => q.Amount) ?? decimal.Zero,
                PaymentsAmount = transactionsGroupingByType.FirstOrDefault(q => q.Key == BillingTransactionType.Payment)?.Sum(q => q.Amount) ?? decimal.Zero,
                AdjusmentsAmount = transactionsGroupingByType.FirstOrDefault(q => q.Key == BillingTransactionType.Adjustment)?.Sum(q => q.Amount) ?? decimal.Zero,
                RefundsAmount = transactionsGroupingByType.FirstOrDefault(q => q.Key == BillingTransactionType.Refund)?.Sum(q => q.Amount) ?? decimal.Zero,
                CreditsAmount = transactionsGroupingByType.FirstOrDefault(q => q.Key == BillingTransactionType.Credit)?.Sum(q => q.Amount) ?? decimal.Zero,
            };

            using (BalanceSummaryForm form = new BalanceSummaryForm(balance, false, false))
            {
                // The dialog is disposed by the using block once it is closed.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }
    }
}
