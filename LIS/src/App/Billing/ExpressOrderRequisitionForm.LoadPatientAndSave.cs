namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls.ExpressTestsTree.ViewModels;
    using LIS.Properties;

    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Prepares the form for the given patient, then closes the splash only after the shared
        /// background load task has finished.
        /// </summary>
        public async void LoadPatient(int patientId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399868), false, false, ParentFormState.Unlocked);
            this.Text = this.formTitle;
            this.SetTabsEnabled(true);
            this.patientId = patientId;
            this.mainTabControl.SelectedTabPageIndex = 0;
            this.patientFinder.Visible = false;
            this.requisitionHeader.SetPatientId(this.patientId);
            // BeginInvoke queues ShowAlerts on the UI message loop, so alerts appear after this
            // setup pass rather than in the middle of it.
            this.BeginInvoke(new MethodInvoker(this.ShowAlerts));
            // Read after SetPatientId so the client id comes from the header as it stands for this
            // patient.
            this.clientId = this.requisitionHeader.ClientId;
            this.requisitionHeader.BillingStatusVisibility(false);
            this.saveButton.Enabled = true;
            // A task that already ran to completion needs no second splash; any other status,
            // including still running, shows a new splash message and awaits the task.
            if (this.loadTask.Status != TaskStatus.RanToCompletion)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(255323), false, true, ParentFormState.Unlocked);
                await this.loadTask;
            }
            SplashHelper.CloseSplash(true);
            this.requisitionGrid.Focus();
        }

        private async Task WaitForDataAsync()
        {
            await this.LoadDataInBackground();
        }

        /// <summary>
        /// When not busy, the form saves, reloads and resets for the next entry; otherwise it
        /// closes with OK only if the save is confirmed.
        /// </summary>
        private async Task SaveRequisitionAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingRequisition, false, false, ParentFormState.Unlocked);
            if (!this.isBusy)
            {
                await this.SaveActionProcessor();
                await this.LoadAllAsync();
                this.ResetForm();
                return;
            }
            // A failed save leaves the form open with no result set.
            if (await this.SaveAndConfirmAsync())
            {
                await this.LoadAllAsync();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        public async void ShowSelected(ICollection<int> ids, Control parentControl)
        {
            // An empty collection does nothing, and only the first id is opened.
            if (ids.Count > 0)
            {
                int id = ids.First();
                // The open call is not awaited, so the dialog is shown while the requisition is
                // still opening.
                _ = this.OpenRequisitionWithoutFormAsync(id, true);
                WinFormsHelpers.ShowDialogTracked(this, parentControl);
            }
        }

        private async void LoadTests()
        {
            await this.LoadDataAsync();
            this.BindRequisitionGrid();
            IEnumerable<TreeTestInfo> selectedTests = this.testsTree.GetTests();
            // A null result from the tree becomes an empty list, and the filter runs only when at
            // least one test is selected.
            List<int> selectedIds = (selectedTests == null) ? null : (from _ in selectedTests
                select _.Id).ToList();
            if (selectedIds == null)
            {
                selectedIds = new List<int>();
            }
            List<int> selectedTestIds = selectedIds;
            if (selectedTestIds.Any())
            {
                this.FilterRequisitionsByIds(selectedTestIds);
            }
        }

        private async void RefreshRequisitions()
        {
            // Reloads and rebinds the grid with no test filter applied.
            await this.LoadDataAsync();
            this.BindRequisitionGrid();
        }
    }
}
