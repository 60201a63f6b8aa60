/*
 * Totals billing transactions by type into a TransactionsBalance and shows it in
 * BalanceSummaryForm, with a splash form open while the data is gathered. The grid selection is
 * used first, and LoadTransactionSearch is the fallback.
 */
namespace App.Billing
{
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using System.Linq;
    using System.Threading.Tasks;

    internal partial class TransactionActions : GridForm
    {
        private async void ShowBalanceSummary()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333246), false, false, ParentFormState.Unlocked);
            var transactions = GetSelectedTransactions().ToList();

            if (!transactions.Any())
            {
                // Runs on a worker thread so the UI stays responsive while the splash is shown.
                transactions = await Task.Run(() => LoadTransactionSearch());
            }

            if (!transactions.Any())
            {
                // With nothing to total, the splash opened above is closed and no dialog appears.
                SplashHelper.CloseSplash(true);
                return;
            }

            // After grouping, each type key occurs once, so FirstOrDefault returns that type's
            // whole group. A missing type makes the null-conditional return null, and the total
            // falls back to 0.
            var groups = transactions
                .GroupBy(ov => ov.Type)
                .ToList();

            var balance = new TransactionsBalance();
            {
                var invoiceOrderAmount = groups
                    .FirstOrDefault(e => e.Key == BillingTransactionType.Invoicing)?.Sum(e => e.Amount) ?? 0;
                balance.InvoiceOrderAmount = invoiceOrderAmount;
                var invoiceBalance = groups
                    .FirstOrDefault(e => e.Key == BillingTransactionType.Invoicing)?.Sum(e => e.Balance);
                balance.InvoiceBalance = invoiceBalance ?? 0;
                // Rebilled and voided both read invalidation entries whose original type was
                // Invoicing, but they sum different fields. For example, Amounts 100 and 50 with
                // Balances 30 and 0 give RebilledAmount 150 and VoidedAmount 30.
                var rebilledAmount = groups
                    .FirstOrDefault(e => e.Key == BillingTransactionType.BillingInvalidate)?.Where(e => e.OriginalTransactionType == BillingTransactionType.Invoicing)
                    .Sum(e => e.Amount);
                balance.RebilledAmount = rebilledAmount ?? 0;
                var voidedAmount = groups
                    .FirstOrDefault(e => e.Key == BillingTransactionType.BillingInvalidate)?.Where(e => e.OriginalTransactionType == BillingTransactionType.Invoicing)
                    .Sum(e => e.Balance);
                balance.VoidedAmount = voidedAmount ?? 0;
                var paymentsAmount = groups
                    .FirstOrDefault(e => e.Key == BillingTransactionType.Payment)?.Sum(e => e.Amount);
                balance.PaymentsAmount = paymentsAmount ?? 0;
                var adjustmentsAmount = groups
                    .FirstOrDefault(e => e.Key == BillingTransactionType.Adjustment)?.Sum(e => e.Amount);
                balance.AdjusmentsAmount = adjustmentsAmount ?? 0;
                var refundsAmount = groups
                    .FirstOrDefault(e => e.Key == BillingTransactionType.Refund)?.Sum(e => e.Amount);
                balance.RefundsAmount = refundsAmount ?? 0;
                var creditsAmount = groups
                    .FirstOrDefault(e => e.Key == BillingTransactionType.Credit)?.Sum(e => e.Amount);
                balance.CreditsAmount = creditsAmount ?? 0;
            }
            // The form is disposed when the method ends, after the dialog returns, and the splash
            // is closed before the dialog opens.
            using var summaryForm = new BalanceSummaryForm(balance, false, false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(summaryForm, this);
        }
    }
}
