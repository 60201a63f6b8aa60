/*
 * Totals billing transactions by type and shows the result in a modal balance summary.
 * RefreshCustomerBalance uses the grid's selected transactions, or loads the search results on a
 * background thread when none are selected. It then groups them by type and sums each category. A
 * splash form locks the parent while this runs, and it is closed before the dialog opens or when
 * there is nothing to show.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        private async void RefreshCustomerBalance()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333246), false, false, ParentFormState.Locked);

            var transactions = this.GetSelectedTransactions().ToList();
            if (!transactions.Any())
            {
                // Task.Run keeps the UI thread free while the splash is showing.
                transactions = await Task.Run(() => this.LoadTransactionSearches());
            }

            if (!transactions.Any())
            {
                // The early return skips the dialog path, so the splash must be closed here or the
                // parent stays locked.
                SplashHelper.CloseSplash(true);
                return;
            }

            var groups = transactions.GroupBy(q => q.Type).ToList();

            var balance = new TransactionsBalance();
            // A missing type group yields null through ?. and falls back to 0, so with no refunds
            // RefundsAmount is 0.
            balance.InvoiceOrderAmount = groups.FirstOrDefault(z => z.Key == BillingTransactionType.InvoiceOrder)?.Sum(m => m.Amount) ?? 0;

            balance.InvoiceBalance = groups.FirstOrDefault(z => z.Key == BillingTransactionType.InvoiceOrder)?.Sum(q => q.Balance) ?? 0;
            // Rebilled and voided totals are subsets of invoice orders. Invoices of 100 and 50
            // with the 50 voided give InvoiceOrderAmount 150 and VoidedAmount 50.
            balance.RebilledAmount = groups.FirstOrDefault(z => z.Key == BillingTransactionType.InvoiceOrder)?.Where(x => x.IsRebilled).Sum(m => m.Amount) ?? 0;
            balance.VoidedAmount = groups.FirstOrDefault(z => z.Key == BillingTransactionType.InvoiceOrder)?.Where(q => q.IsVoided == true).Sum(m => m.Amount) ?? 0;
            balance.PaymentsAmount = groups.FirstOrDefault(z => z.Key == BillingTransactionType.PrePayment)?.Sum(m => m.Amount) ?? 0;
            balance.AdjusmentsAmount = groups.FirstOrDefault(z => z.Key == BillingTransactionType.Adjustment)?.Sum(m => m.Amount) ?? 0;
            balance.RefundsAmount = groups.FirstOrDefault(z => z.Key == BillingTransactionType.Refund)?.Sum(m => m.Amount) ?? 0;
            balance.CreditsAmount = groups.FirstOrDefault(z => z.Key == BillingTransactionType.Credit)?.Sum(m => m.Amount) ?? 0;
            
            using (var summaryForm = new BalanceSummaryForm(balance, false, false))
            {
                // The splash closes only after the summary form is built, and the using block
                // disposes that form once the dialog returns.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(summaryForm, this);
            }
        }
    }
}
