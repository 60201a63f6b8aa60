using DevExpress.XtraSplashScreen;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        /// <summary>
        /// Shows a splash while the selected ids are fetched, closes it, opens the fetched form as
        /// a modal dialog, then passes the same ids to ProcessIdsAsync once the dialog closes; an
        /// empty selection does nothing.
        /// </summary>
        private async void OnConfirmAndLoad()
        {
            var pageIds = OrderData.SelectedIds.ToList();
            if (pageIds.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true,
                    ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(396789), false, false, ParentFormState.Unlocked);

                // The using declaration keeps the form alive until the method ends, after
                // ProcessIdsAsync as well.
                using var resultsForm = await FetchBatchAsync(pageIds);

                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultsForm, this);

                await ProcessIdsAsync(pageIds);
            }
        }

        /// <summary>
        /// The patient comes from the order holding the first selected result; a missing order or a
        /// null PatientId ends the handler quietly.
        /// </summary>
        private async void btnCheckReflexes_Click(object sender, EventArgs e)
        {
            var selectedPatientResults = ResultData.GetSelectedRowObjects<EditableResult>()
                .ToList();
            if (selectedPatientResults.Any())
            {
                var firstResult = selectedPatientResults.First();

                // SingleOrDefault throws if more than one order contains the result.
                var orderData = OrderDataSource.SingleOrDefault(x => x.Results.Contains(firstResult))?.PatientId;
                if (orderData == null)
                    return;

                // Test ids come from every selected result, though only the first one chose the
                // patient.
                var patientResultIdList = selectedPatientResults.Select(x => x.TestId).ToList();

                SplashHelper.ShowSplashForm(this, true, true,
                    ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(212721), false, false, ParentFormState.Unlocked);

                // The history window is new TimeSpan(30, 0, 0, 0), which is 30 days.
                using var resultHistoryForm = await ResultHistoryForm.CreateAsync(orderData.Value, patientResultIdList, new TimeSpan(30, 0, 0, 0));

                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultHistoryForm, this);
            }
        }

        private async void OnExportClick()
        {
            // The selection only decides whether to run; ProcessOrdersAsync gets none of these
            // items.
            var reflexTestResults = ResultData.GetSelectedRowObjects<ResultStandardItem>().ToList();
            if (reflexTestResults.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true,
                    ResourceStrings.GetString2(14725), 
                    ResourceStrings.GetString2(397272), false, false, ParentFormState.Unlocked);

                await ProcessOrdersAsync();

                // The splash stays up for the whole awaited call.
                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnCommentClick()
        {
            // Removes the selected results from their orders, as the base result grid does.
            OnEditResultClick(this, null);
        }
    }
}
