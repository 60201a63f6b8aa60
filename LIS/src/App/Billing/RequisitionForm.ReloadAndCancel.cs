/*
 * Handles the form's reload, mass-cancel and requisition-selection actions. Mass cancel snapshots
 * the grid's rows and the cancellation state's selected ids, runs the cancel work on a background
 * thread under a splash screen, then filters and refreshes the grid. Selection opens a picker
 * dialog for pending requisitions, then loads the picked ids asynchronously and adds them to the
 * grid's data source.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class RequisitionForm : ScannerForm {

        private async void Reload() {
            OnReloadRequested(this, EventArgs.Empty);
        }

        private async void CancelSelectedRequisitions() {

            // Stays disabled for the whole operation; the finally block recomputes its state even
            // if a step throws.
            this.selectButton.Enabled = false;
            try {
                var selectedIds = this.dataSource.GetRows();
                // ToArray takes a snapshot, so the background work and the filter below use the
                // same ids even if the view changes.
                var massCancelIds = this.cancellationState.SelectedIdsView.ToArray();
                var comments = this.BuildInternalComments(selectedIds.Select(x => x.Id));
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399527), false, false, ParentFormState.Unlocked);
                // The cancel runs on a thread pool thread, and the await resumes on the UI thread
                // before the grid is touched.
                await Task.Run(new MassCancelState { SelectedIds = selectedIds.Select(x => x.Id), MassCancelIds = massCancelIds, Comments = comments }.ApplyMassCancel);
                SplashHelper.CloseSplash(true);
                this.dataSource.FilterRows(a => massCancelIds.Contains(a.Id));
                this.dataSource.RefreshView();
                this.ResetCommentPanel();
            }
            finally {
                this.UpdateSelectButtonState();
            }
        }

        private async void SelectRequisitions() {

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

            var sorter = new ClientGlassSorter(this.Text, RequisitionStatus.Pending, RequisitionStatus.Pending);
            var ids = Array.Empty<int>();
            try {
                SplashHelper.CloseSplash(true);
                // The dialog is modal; its selected ids are read after it closes and before the
                // finally block disposes it.
                WinFormsHelpers.ShowDialogTracked(sorter, this);
                ids = sorter.SelectedRequisitionIds.ToArray();
            }
            finally {
                if (sorter != null)
                    ((IDisposable)sorter).Dispose();
            }

            // Closing the dialog with nothing picked leaves the array empty, so nothing is loaded.
            if (ids.Any()) {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

                // The picked ids are filtered out of the existing rows before their newly loaded
                // rows are added.
                this.dataSource.FilterRows(a => ids.Contains(a.Id));
                var requisitions = await this.LoadRequisitionsAsync(ids);
                this.dataSource.AddRange(requisitions);
                this.requisitionGrid.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
