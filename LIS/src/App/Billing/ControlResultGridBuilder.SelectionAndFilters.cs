/*
 * Handles QC control selection, reloading and result filtering for the grid form. Each flow shows
 * a locking splash, then runs its service call inside Task.Run, and switches back to the UI thread
 * through InvokeOnUiThread3 before it touches the grids. ProcessIdsAsync is the shared step: it
 * narrows controlResults to the given ids, fetches those controls again and appends them. The
 * confirm and reload flows then clear the selection in controlsGrid and pendingGrid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ControlResultGridBuilder : ScannerForm
    {
        private async void ConfirmSelection(int lotId, int controlId)
        {
            // Show Progress
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(400201), false, false, ParentFormState.Locked);
            using (var form = new QcLotEditForm())
            {
                // The splash is closed before the modal dialog opens, so a cancelled dialog
                // returns without a splash left showing.
                SplashHelper.CloseSplash(true);
                form.Content.SetCount(lotId);
                WinFormsHelpers.ShowDialogTracked(form, this);
                if (form.DialogResult != DialogResult.OK)
                {
                    return;
                }

                // The second splash has no detail text, unlike the first.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await this.ProcessIdsAsync(new[] { controlId });
                this.controlsGrid.UnSelectAllRow();
                this.pendingGrid.Clear();
                // Close Progress
                SplashHelper.CloseSplash(true);
            }
        }

        private async void LoadControlIds()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(400232), false, false, ParentFormState.Locked);
            // Ids are taken only from rows currently visible in controlResults.
            var ids = this.controlResults.GetVisibleRows().Select(GetControlResultId).ToArray();
            await this.ProcessIdsAsync(ids);
            SplashHelper.CloseSplash(true);
        }

        private async Task ProcessIdsAsync(IEnumerable<int> controlIds)
        {
            // Rows whose Id is not in controlIds are filtered out first, then fresh DTOs for the
            // ids are added below.
            this.InvokeOnUiThread3(() => this.controlResults.FilterRows(control => controlIds.Contains(control.Id)));
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCControlService>())
            {
                // ToList runs inside Task.Run, so the service query executes on the worker thread
                // and only the finished list comes back to the UI.
                var loaded = await Task.Run(() => service.GetControlDtoByIds(controlIds).ToList());
                this.InvokeOnUiThread3(() => this.controlResults.AddRange(loaded));
                // ResetSelection runs while the service is still in scope, after AddRange has been
                // queued to the UI thread.
                this.ResetSelection();
            }
        }

        private async void FilterResults()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCResultService>())
            {
                // Where is deferred, so HasValidInstrument runs only when SaveResults enumerates
                // the sequence on the worker thread.
                var filtered = this.results.GetVisibleRows().Where(HasValidInstrument);
                await Task.Run(() => SaveResults(service, filtered));
            }
        }

        private async void FilterFailedResults()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCResultService>())
            {
                var filtered = this.results.GetVisibleRows().Where(HasAssignedInstrument);
                await Task.Run(() => UpdateResults(service, filtered));
            }
        }

        private async void OnRemoveClick()
        {
            // Single throws unless exactly one row id is returned.
            int id = this.controlResults.GetRowIds().Single();
            this.RemoveControlResultsAsync(id);
        }

        private async void ReloadSelected()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(267362), false, false, ParentFormState.Locked);
            // Ids are copied into an array before FilterResults and ProcessIdsAsync change the
            // grid.
            var ids = this.controlResults.GetRowIds().ToArray();
            this.FilterResults();
            await this.ProcessIdsAsync(ids);
            this.controlsGrid.UnSelectAllRow();
            this.pendingGrid.Clear();
            this.ResetSelection();
            SplashHelper.CloseSplash(true);
        }
    }
}
