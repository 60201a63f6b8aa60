using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;

namespace App.Billing
{
    internal partial class TransactionActions : GridForm
    {
        /// <summary>
        /// Lets the user choose cases for the selected transactions in a picker dialog and sends
        /// the choice to the transaction service; nothing happens when no transaction is selected.
        /// </summary>
        private async void MergeCases()
        {
            var selectedTransaction = GetSelectedTransactions().ToList();
            if (!selectedTransaction.Any())
                return;

            // This flag decides both whether the picker starts with existing cases and which
            // service method receives the result.
            var hasSingleCase = selectedTransaction.Count() == 1;
            using (var transactionService = providerService.Create<TransactionService>())
            {
                // For exactly one transaction, its current case ids are loaded on a worker thread
                // so the dialog opens with them; for several transactions the picker starts empty.
                IEnumerable<int> selectedCasesIds = hasSingleCase
                    ? await Task.Run(() => transactionService.GetTransactionCases(selectedTransaction.First().Id).Select(c => c.Id))
                    : Enumerable.Empty<int>();
                // The splash covers the asynchronous creation of the picker form and is closed as
                // soon as the form exists.
                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842), false, false, ParentFormState.Unlocked);

                using (var merge = await CaseGridForm.CreateAsync(selectedCasesIds))
                {
                    SplashHelper.CloseSplash(true);
                    var result = WinFormsHelpers.ShowDialogTracked(merge, ParentForm);
                    // Any result other than OK returns before a service call, so the transactions
                    // stay untouched.
                    if (merge.DialogResult != DialogResult.OK)
                        return;
                    // ToList copies the picked ids before the form is disposed when the using
                    // block ends.
                    selectedCasesIds = merge.GetCaseIds().ToList();
                }

                // Example: one transaction with id 5 goes to UpdateCasesFromTransaction with the
                // picked ids and 5; three selected transactions go to AddCasesToTransaction with
                // the picked ids and all three transaction ids.
                if (hasSingleCase)
                    transactionService.UpdateCasesFromTransaction(
                        caseIds: selectedCasesIds.ToList(),
                        transactionId: selectedTransaction.First().Id);
                else
                    transactionService.AddCasesToTransaction(
                    caseIds: selectedCasesIds.ToList(),
                    transactionIds: selectedTransaction
                        .Select(arg => arg.Id)
                        .ToList());
            }
        }

        /// <summary>
        /// Follows the same steps as MergeCases, but for documents through DocumentPickerForm.
        /// </summary>
        private async void MergeDocument()
        {
            var selectedTransaction = GetSelectedTransactions().ToList();
            if (!selectedTransaction.Any())
                return;

            var hasSingleCase = selectedTransaction.Count() == 1;
            using (var transactionService = providerService.Create<TransactionService>())
            {
                // selectedCase holds document ids here, preloaded only when one transaction is
                // selected.
                IEnumerable<int> selectedCase = hasSingleCase
                    ? await Task.Run(() => transactionService.GetTransactionDocuments(selectedTransaction.First().Id).Select(d => d.Id))
                    : Enumerable.Empty<int>();
                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Unlocked);

                using (var transfer = await DocumentPickerForm.ShowForIdsAsync(selectedCase))
                {
                    SplashHelper.CloseSplash(true);
                    var result = WinFormsHelpers.ShowDialogTracked(transfer, ParentForm);
                    if (transfer.DialogResult != DialogResult.OK)
                        return;
                    // The picked ids are materialized before the picker form is disposed.
                    selectedCase = transfer.GetAllPickerIds().ToList();
                }

                // One transaction uses UpdateDocumentFromTransaction; several use
                // AddDocumentToTransaction with every selected transaction id.
                if (hasSingleCase)
                    transactionService.UpdateDocumentFromTransaction(
                        documentIds: selectedCase.ToList(),
                        transactionId: selectedTransaction.First().Id);
                else
                    transactionService.AddDocumentToTransaction(
                    documentIds: selectedCase.ToList(),
                    transactionIds: selectedTransaction
                        .Select(arg => arg.Id)
                        .ToList());
            }
        }
    }
}
