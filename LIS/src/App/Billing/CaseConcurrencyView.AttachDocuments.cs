/*
 * Lets a user attach picked documents to the selected result rows, release selected cases, and
 * reload results for chosen orders. AttachDocuments shows a splash while the picker loads, closes
 * it before the modal dialog, writes the picked ids back into ResultDataSource, and then saves on
 * a background thread under a second splash. The async void handlers each take a snapshot of the
 * current grid selection before their first await.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Services.Common;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        private async Task RunDocumentsAsync(IReadOnlyCollection<ResultReleaseModel> documents)
        {
            var closure = new LockItemsClosure { Owner = this, Items = documents };
            // With no items there is nothing to lock, so no background task is started.
            if (!closure.Items.Any())
            {
                return;
            }

            await Task.Run(() => closure.LockItems());
        }

        private async Task ExecuteAsync()
        {
            await RunAsync(OrderDataSource.ToList());
        }

        private async void ProcessCases()
        {
            // The ids are copied into a list before awaiting, so a selection change during the
            // release does not affect the ids being released.
            var ids = ErrorProvider.SelectedIds.ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396752), false, false, ParentFormState.Unlocked);

            await ReleaseDataSource(ids);

            // All rows are deselected once the release finishes, before the splash is closed.
            ErrorProvider.SelectCollectionContainerAll(false);
            SplashHelper.CloseSplash(true);
        }

        private async void SelectCases()
        {
            var selectedCases = OrderList.SelectedIds.ToArray();
            // With no selected orders the selection dialog is never opened.
            if (selectedCases.Length == 0)
            {
                return;
            }

            var result = await CaseHelper.SelectOrderCases(this, selectedCases);
            if (result.DialogResult == DialogResult.OK)
            {
                await LoadResultsAsync(selectedCases);
            }
        }

        private async void AttachDocuments()
        {
            var update = new DocumentUpdate();
            update.TestResults = ErrorProvider.GetSelectedRowObjects<ResultReleaseModel>().ToList();

            // With exactly one row, the picker opens with that row's current document ids. With
            // several rows it opens empty, so the picked ids are added to each row instead.
            var isSingleOrder = update.TestResults.Count == 1;
            var documentIds = isSingleOrder
                ? update.TestResults.First().DocumentIds ?? new List<int>()
                : new List<int>();

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Unlocked);

            using (var caseSelectionForm = new DocumentPickerForm())
            {
                await caseSelectionForm.LoadDataByIds(documentIds);
                // The splash is closed before the modal picker opens, so it does not cover the
                // dialog.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(caseSelectionForm, ParentForm);
                if (caseSelectionForm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                documentIds = caseSelectionForm.GetAllPickerIds().ToList();

                // For a single order, the matched row's ids are replaced by the picked set. For
                // several orders, the picked ids are unioned into each row's own ids.
                if (isSingleOrder)
                {
                    var result = ResultDataSource.SingleOrDefault(update.IsFirstResult);
                    if (result != null)
                    {
                        result.DocumentIds = documentIds;
                    }
                }
                else
                {
                    foreach (var testResult in update.TestResults)
                    {
                        var match = new ItemIdMatch { Item = testResult };
                        var result = ResultDataSource.SingleOrDefault(match.MatchesItem);
                        if (result != null)
                        {
                            result.DocumentIds = match.Item.DocumentIds ?? new List<int>();
                            result.DocumentIds = match.Item.DocumentIds?.Union(documentIds).Distinct().ToList();
                        }
                    }
                }

                update.DocumentDtos = update.TestResults.Select(DelegateCache.Instance.ToOrderTestDocument).ToList();
                // With no DTOs the method returns before the save splash is shown.
                if (!update.DocumentDtos.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391368), false, false, ParentFormState.Unlocked);

                // The document service is disposed once the background save completes.
                using (update.Documents = ProviderService.Create<DocumentService>())
                {
                    await Task.Run(() => update.SaveDocuments());
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void ShowFirstOrder()
        {
            var orderId = OrderList.SelectedIds.FirstOrDefault();
            // The FirstOrDefault call yields 0 when no order is selected, so 0 means there is
            // nothing to load.
            if (orderId == 0)
            {
                return;
            }

            await LoadResultsAsync(new[] { orderId });
        }
    }
}
