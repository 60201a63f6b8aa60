/*
 * Handles two clicks on the result grid. The first opens a history dialog for the selected tests.
 * The second gathers comments for the released selected results and applies them. Each shows a
 * splash that locks the form while its awaited work runs, then closes it.
 */
using System;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results;

namespace App.Billing {
    internal partial class ResultEntryForm : ResultEntryForm3 {
        private async void HandleHistoryClick(object sender, EventArgs e) {
            var selectedResults = ResultData.GetSelectedRowObjects<EditableResult>().ToList();

            if (selectedResults.Any()) {
                var firstResult = selectedResults.First();
                // The patient comes from the order of the first selected result only; if that
                // order is not in the data source, nothing is shown.
                var patientId = OrderDataSource.SingleOrDefault(x => x.Id == firstResult.OrderId)?.PatientId;

                if (patientId.HasValue) {
                    var testIds = selectedResults.Select(x => x.TestId).ToList();

                    SplashHelper.ShowSplashForm(
                        this,
                        true,
                        true,
                        ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(212721),
                        false,
                        false,
                        ParentFormState.Locked
                        );

                    // History covers every selected test for that patient over the last 30 days.
                    using var historyForm = await ResultHistoryForm.CreateAsync(patientId.Value, testIds, TimeSpan.FromDays(30));

                    SplashHelper.CloseSplash(true);

                    // The dialog opens only after the splash has been closed.
                    WinFormsHelpers.ShowDialogTracked(historyForm, this);
                }
            }
        }

        private async void HandleEditClick(object sender, EventArgs e) {
            var selectedItems = ResultData.GetSelectedRowObjects<TestResultItem>().ToList();

            if (!selectedItems.Any()) {
                return;
            }

            // Only released items are passed in; a false result stops before the splash appears,
            // so nothing is applied.
            if (!TryGetCommentsForResults(selectedItems.Where(x => x.Released), out UpdatedResultAdditionalInfoDTO additionalInfo)) {
                return;
            }

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(397272),
                false,
                false,
                ParentFormState.Locked
                );

            await ApplyCommentChanges(additionalInfo);

            SplashHelper.CloseSplash(true);
        }
    }
}
