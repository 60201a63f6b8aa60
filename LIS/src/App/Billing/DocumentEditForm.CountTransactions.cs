namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
    using MIVITIX.Core.Domain.Data.Views.Billing;
    using MIVITIX.LIS.Environment;
    using LIS.Properties;

    internal partial class DocumentEditForm : GridForm
    {
        /// <summary>
        /// Lets the user pick the billing transactions linked to the selected document (held ones in
        /// release mode, awaiting ones otherwise), links and unlinks the document accordingly, and
        /// returns how many transactions the dialog held when closed; -1 when nothing is selected
        /// or the dialog is cancelled (as CaseEditForm's DisplayAllBillingTransactionsAsync does for
        /// cases).
        /// </summary>
        private async Task<int> CountTransactionsAsync(Expression<Func<vwTransactions, bool>> holdFilter, Expression<Func<vwTransactions, bool>> releaseFilter, bool releaseMode)
        {
            if (!SelectedId.HasValue) return -1;

            int documentId = SelectedId.Value;

            SplashHelper.ShowSplashForm(this, true, true, Resources.BusyGetData, null, false, false, ParentFormState.Unlocked);
            using (var controller = new BillingController(holdFilter, releaseFilter, releaseMode))
            {
                controller.Text = releaseMode ? Resources.HeldTransactions : Resources.AwaitingBillingTransactions;

                using (var transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
                {
                    // Release mode matches HoldCriteria 1 and awaiting mode matches 0.
                    Expression<Func<BillingTransaction, bool>> predicate = releaseMode
                        ? (entity => (int)entity.HoldCriteria == 1)
                        : entity => entity.HoldCriteria == 0;

                    // Snapshot of the linked transaction ids before the dialog opens; it is diffed
                    // against the dialog's ids afterwards.
                    var currentIds = await Task.Run(() => transactionService.GetAllDomain()
                        .Where(transaction => transaction.Documents.Select(document => document.Id).Contains(documentId))
                        .Where(predicate)
                        .Select(transaction => transaction.Id)
                        .ToList());
                    await controller.ValidateIdsAsync(currentIds);

                    SplashHelper.CloseSplash(true);
                    ShowUIManagers(false);

                    WinFormsHelpers.ShowDialogTracked(controller, this);
                    if (controller.DialogResult != System.Windows.Forms.DialogResult.OK)
                    {
                        ShowUIManagers(true);
                        return -1;
                    }

                    SplashHelper.ShowSplashForm(this, true, true, Resources.BusyGetData, Resources.SavingChanges, false, false, ParentFormState.Unlocked);

                    var selectedIds = controller.GetTransactionIds().ToList();
                    var idsToAdd = selectedIds.Except(currentIds).ToList();
                    var idsToRemove = currentIds.Except(selectedIds).ToList();

                    await Task.Run(() => transactionService.AddDocumentToTransaction(new List<int> { documentId }, idsToAdd));
                    await Task.Run(() => transactionService.RemoveDocumentFromTransaction(new List<int> { documentId }, idsToRemove));

                    SplashHelper.CloseSplash(true);
                    ShowUIManagers(true);
                    return selectedIds.Count;
                }
            }
        }
    }
}
