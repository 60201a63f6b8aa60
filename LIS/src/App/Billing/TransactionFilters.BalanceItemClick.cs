/*
 * Builds a billing balance summary from the grid rows the user selected or, when nothing is
 * selected, from transactions loaded on a background thread, then shows it in a modal summary
 * form. A splash that locks this form stays up while data is gathered and is closed on both the
 * summary path and the empty path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        private async void BalanceItemClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333246), false, false, ParentFormState.Locked);
            // Materialized once so the emptiness check and the assignment below don't enumerate
            // the selection twice.
            var selectedTransactions = GetSelectedTransactions().ToList();
            List<TransactionSearchDTO> transactions;
            // A selection takes priority; only an empty selection loads the full set, through
            // Task.Run so the UI thread isn't blocked.
            if (selectedTransactions.Any())
            {
                transactions = selectedTransactions;
            }
            else
                transactions = await Task.Run(LoadTransactionSearches);

            // With no transactions, only the splash is closed and no summary is shown.
            if (transactions.Any())
            {
                // Each total finds its type's group and falls back to 0 when that type is absent,
                // so a set of only payments gives InvoiceOrderAmount 0 and PaymentsAmount their
                // summed Amount. Rebilled and voided totals are subsets of the invoice order
                // amounts.
                var groups = transactions.GroupBy(x => x.Type).ToList();
                var balance = new MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.TransactionsBalance
                {
                    InvoiceOrderAmount = groups.FirstOrDefault(x => x.Key == BillingTransactionType.InvoiceOrder)?.Sum(x => x.Amount) ?? 0,
                    InvoiceBalance = groups.FirstOrDefault(x => x.Key == BillingTransactionType.InvoiceOrder)?.Sum(x => x.Balance) ?? 0,
                    RebilledAmount = groups.FirstOrDefault(x => x.Key == BillingTransactionType.InvoiceOrder)?.Where(x => x.IsRebilled).Sum(x => x.Amount) ?? 0,
                    VoidedAmount = groups.FirstOrDefault(x => x.Key == BillingTransactionType.InvoiceOrder)?.Where(x => x.IsVoided).Sum(x => x.Amount) ?? 0,
                    PaymentsAmount = groups.FirstOrDefault(x => x.Key == BillingTransactionType.Payment)?.Sum(x => x.Amount) ?? 0,
                    AdjusmentsAmount = groups.FirstOrDefault(x => x.Key == BillingTransactionType.Adjustment)?.Sum(x => x.Amount) ?? 0,
                    RefundsAmount = groups.FirstOrDefault(x => x.Key == BillingTransactionType.Refund)?.Sum(x => x.Amount) ?? 0,
                    CreditsAmount = groups.FirstOrDefault(x => x.Key == BillingTransactionType.CreditBalance_Manual)?.Sum(x => x.Amount) ?? 0
                };
                using (var summaryForm = new BalanceSummaryForm(balance, false, false))
                {
                    // The splash is closed before the dialog opens so it doesn't sit over the
                    // modal; the using disposes the form once the dialog returns.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(summaryForm, this);
                }
            }
            else
                SplashHelper.CloseSplash(true);
        }
    }
}
