using DevExpress.XtraSplashScreen;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        private async void OnConfirmAndLoad()
        {
            var pageIds = OrderData.SelectedIds.ToList();
            if (pageIds.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true,
                    ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(396789), false, false, ParentFormState.Unlocked);

                // The splash closes only after the form is built; if GetResultsAsync throws, it
                // stays open.
                using var resultsForm = await GetResultsAsync(pageIds);

                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultsForm, this);

                // Runs after the modal window closes, whatever the user chose there.
                await ProcessIdsAsync(pageIds);
            }
        }

        private async void btnCheckReflexes_Click(object sender, EventArgs e)
        {
            var selectedPatientResults = ResultData.GetSelectedRowObjects<EditableResult>()
                .ToList();
            if (selectedPatientResults.Any())
            {
                var firstResult = selectedPatientResults.First();

                // Only the first selected result decides the patient, so the history opens for
                // that patient even when the selection spans several.
                var orderData = OrderDataSource.SingleOrDefault(x => x.Results.Contains(firstResult))?.PatientId;
                if (orderData == null)
                    return;

                var patientResultIdList = selectedPatientResults.Select(x => x.TestId).ToList();

                SplashHelper.ShowSplashForm(this, true, true,
                    ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(212721), false, false, ParentFormState.Unlocked);

                // History window reaches back 30 days.
                using var resultHistoryForm = await ResultHistoryForm.CreateAsync(orderData.Value, patientResultIdList, new TimeSpan(30, 0, 0, 0));

                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultHistoryForm, this);
            }
        }

        private async void OnExportClick()
        {
            var reflexTestResults = ResultData.GetSelectedRowObjects<ResultStandardItem>().ToList();
            if (reflexTestResults.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true,
                    ResourceStrings.GetString2(14725), 
                    ResourceStrings.GetString2(397272), false, false, ParentFormState.Unlocked);

                await SaveResultsAsync();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnCommentClick()
        {
            var selectedResults = ResultData.GetSelectedRowObjects<ResultStandardItem>().ToList();
            if (!selectedResults.Any())
            {
                return;
            }

            bool hasChanges = selectedResults.Any(x => x.HasChanges);
            if (hasChanges)
            {
                // Any choice other than Yes leaves the selection untouched.
                var dialogResult = NotificationDialogs.ShowNotification(
                    ItemStyle.Resizable,
                    DialogResult.Yes, this);
                if (dialogResult != DialogResult.Yes)
                {
                    return;
                }
            }

            // Both grids stay in update mode until the loop ends, so the grouping and removals
            // below redraw once; an exception before EndUpdate leaves them suspended.
            OrderData.BeginUpdate();
            ResultData.BeginUpdate();

            var groupResultsByPatients = selectedResults
                .GroupBy(result => new { result.PatientId, result.TestGroupId });
            foreach (var resultsByPatient in groupResultsByPatients)
            {
                // SingleOrDefault throws if two orders share the same patient and test group; a
                // group with no order is skipped without saving or confirming.
                var orderItem = Orders.SingleOrDefault(x => x.PatientId == resultsByPatient.Key.PatientId && x.TestGroupId == resultsByPatient.Key.TestGroupId);
                if (orderItem == null)
                {
                    continue;
                }

                // Results are matched by RunId, so every order result sharing a run with a
                // selected result is removed.
                orderItem.Results.RemoveAll(x => resultsByPatient.Any(result => result.RunId == x.RunId));
                if (!orderItem.Results.Any())
                {
                    TryAddRunNumbers(orderItem.Id, orderItem.RunNumber);
                }

                // Taken again for each group, after this group's removals, so results just removed
                // from their order no longer count as excluded and are saved.
                var excludedIds = Orders.SelectMany(x => x.Results).Select(x => x.RunId).ToList();
                if (resultsByPatient.Where(x => !excludedIds.Contains(x.RunId)).ToList().Any())
                {
                    await SaveCommentsAsync(resultsByPatient.ToList());
                }

                ConfirmResultChanges(resultsByPatient.ToList());
            }

            ResultData.EndUpdate();
            OrderData.EndUpdate();
        }
    }
}
