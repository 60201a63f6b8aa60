/*
 * Handles button clicks on the toxicology result grid. Each handler reads the selected rows from
 * ResultData and returns quietly when none are selected. It then shows a splash that locks the
 * form while a slower step runs, and closes it afterward. The steps are refreshing results by test
 * ID, opening a 30-day result history for a patient, and saving edited comments. A helper maps
 * result rows to DTOs and saves them through a service, reporting success as a bool.
 */
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        #region Methods

        #region Event Handlers

        private async void RepositoryItemButtonEdit8_Click(object sender, EventArgs eventArgs)
        {
            var testIds = ResultData.GetSelectedRowObjects<EditableResult>().Select(c => c.TestId).ToList();

            if (testIds.Any() == false)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396961), false, false, ParentFormState.Locked);

            // Runs the refresh on a thread pool thread so the UI stays responsive; the token makes
            // the task cancelled instead of run if cancellation was requested before it starts.
            await Task.Run(() => TryRefreshResults(testIds), CancelSource.Token);

            SplashHelper.CloseSplash(true);
        }

        private async void OnRealTimeFeedbackButtonClicked(object sender, EventArgs eventArgs)
        {
            var selectedResults = ResultData.GetSelectedRowObjects<EditableResult>().ToList();

            if (selectedResults.Any() == false)
            {
                return;
            }

            var firstResult = selectedResults.First();

            // The patient comes from the first selected row's order only; SingleOrDefault yields
            // null when no order matches, which ends the handler without feedback.
            var patientId = OrderDataSource.SingleOrDefault(c => c.Id == firstResult.OrderId)?.PatientId;

            if (patientId == null)
            {
                return;
            }

            // Test IDs come from every selected row, even though only the first row chose the
            // patient.
            var testIds = selectedResults.Select(c => c.TestId).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(212721), false, false, ParentFormState.Locked);

            using (var historyForm = await ToxicologyResultHistoryForm.CreateAsync(patientId.Value, testIds, TimeSpan.FromDays(30)))
            {
                // The splash covers only the asynchronous creation of the history form and closes
                // before the modal dialog appears; the using block disposes the form once the
                // dialog closes.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(historyForm, this);
            }
        }

        private async void OnEditCommentsButtonClicked(object sender, EventArgs eventArgs)
        {
            var selectedResults = ResultData.GetSelectedRowObjects<ToxicologyResult2>().ToList();

            if (selectedResults.Any() == false)
            {
                return;
            }

            UpdatedResultAdditionalInfoDTO updatedInfo = null;

            // Only released rows go to the comment editor; a false return ends the handler before
            // anything is saved.
            if (selectedResults.Any() && TryEditComments(selectedResults.Where(c => c.Released), out updatedInfo) == false)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397272), false, false, ParentFormState.Locked);

            await UpdateAdditionalInfoAsync(updatedInfo);

            SplashHelper.CloseSplash(true);
        }

        #endregion

        /// <summary>
        /// Returns true when the input is empty (no service is created) or the save completes, and
        /// false after logging any exception.
        /// </summary>
        private async Task<bool> MarkSentForPrintProcess(IEnumerable<ToxicologyResult2> pendingItems)
        {
            var selectedOrders = pendingItems.ToList();

            if (selectedOrders.Any() == false)
            {
                return true;
            }

            try
            {
                using (var resultSet = ProviderService.Create<ResultToxicologyServices>())
                {
                    var mappedResults = LISMapper.Instance.Mapper.Map<IEnumerable<ToxicologyResult2>, IEnumerable<ResultToxicologyDTO>>(selectedOrders.ToList());

                    // Save runs on a thread pool thread while the service stays open until the
                    // using block ends.
                    await Task.Run(() => resultSet.Save(mappedResults));
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }

            return true;
        }

        #endregion Methods
    }
}
