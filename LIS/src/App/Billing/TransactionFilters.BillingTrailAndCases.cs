/*
 * Runs two actions on the transactions selected in the grid: showing the billing trail of one
 * transaction, and linking cases to one or more transactions. Both create a TransactionService
 * that lives for the length of the action, do the slow service reads on a background task, and
 * show a splash screen until the result dialog opens.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        #region Methods
        private async void ShowBillingTrail()
        {
            var trailLoader = new BillingTrailLoader();
            // Only the first selected transaction is traced; with no selection nothing is shown.
            trailLoader.Search = GetSelectedTransactions().FirstOrDefault();
            if (trailLoader.Search == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401205), false, false, ParentFormState.Unlocked);
            trailLoader.Transactions = providerService.Create<TransactionService>();
            using (trailLoader.Transactions)
            {
                // Load runs off the UI thread and uses the service assigned to the loader just
                // above, so the service must be set before this call.
                trailLoader.Trail = await Task.Run(() => trailLoader.Load());
                if (!trailLoader.Trail.Any())
                {
                    // The splash is closed here too, since no dialog will follow to close it.
                    SplashHelper.CloseSplash(true);
                    return;
                }

                // The form lists only transactions whose Id is in the loaded trail.
                using (var form = new BillingTransactionsForm(true, t => trailLoader.Trail.Contains(t.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    form.SetDefaultMode();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, this);
                }
            }
        }

        private async void SetTransactionsToCasesLink()
        {
            var selectedTransactions = GetSelectedTransactions().ToList();
            if (!selectedTransactions.Any())
                return;

            bool singleTransaction = selectedTransactions.Count() == 1;

            using (var transactionService = providerService.Create<TransactionService>())
            {
                IEnumerable<int> checkedIds;
                // A single transaction opens the picker with its current cases checked; several
                // transactions open it with none checked.
                if (singleTransaction)
                    checkedIds = await Task.Run(() => transactionService.GetTransactionCases(selectedTransactions.First().Id).Select(c => c.Id));
                else
                    checkedIds = Enumerable.Empty<int>();

                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842), false, false, ParentFormState.Unlocked);
                using (var form = await CaseGridForm.CreateAsync(checkedIds))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, ParentForm);

                    if (form.DialogResult != DialogResult.OK)
                        return;

                    // ToList copies the chosen ids before the form is disposed.
                    checkedIds = form.GetCaseIds().ToList();
                }

                // One transaction has its cases updated to the chosen set, while several
                // transactions each get the chosen cases added.
                if (singleTransaction)
                    transactionService.UpdateCasesFromTransaction(checkedIds.ToList(), selectedTransactions.First().Id);
                else
                    transactionService.AddCasesToTransaction(checkedIds.ToList(), selectedTransactions.Select(i => i.Id).ToList());
            }
        }
        #endregion
    }
}
