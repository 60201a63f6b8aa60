/*
 * Opens the order requisition form for a patient's active orders or for one order, and refreshes
 * the selected tab's data. Both entry points reset the form, load data, then show it as a tracked
 * dialog only if it is not already visible. A form that is already open keeps its window and just
 * receives the new data. The tab refresh runs under a splash screen. Synchronous fetches are moved
 * to the thread pool by small async wrappers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using LIS.Express.Forms.Orders.Enums;
using LIS.Forms.Main;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Documents;

namespace App.Billing {
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable {
        public async Task ShowActiveOrdersWorkFlow(Form form, int patientId) {
            // The returned stage decides the path: Opened, Disposed and Loaded each show a
            // different alert and load nothing, while any other value loads the patient.
            var message = await this.RunPatientQueryAsync(patientId);
            switch (message)
            {
                case Stage.Opened:
                    MessageDialogs.ShowMessage(() => Resources.ChooseUnblockedPatientAlert, ReviewStage.Draft, MessageBoxButtons.OK,
                        "", this);
                    break;
                case Stage.Disposed:
                    MessageDialogs.ShowMessage(() => Resources.ChooseUnblockedClientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "",
                        this);
                    break;
                case Stage.Loaded:
                    MessageDialogs.ShowMessage(() => Resources.ChooseActivePatientClientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "",
                        this);
                    break;
                default:
                    this.ResetForm();
                    this.ApplyPatientSelection(patientId);

                    // If the form is already open, the new data stays in the existing window and
                    // no second dialog is shown.
                    if (this.Visible)
                        return;

                    if (form != null)
                    {
                        WinFormsHelpers.ShowDialogTracked(this, form);
                    }
                    else
                    {
                        // With no owner given, the main form becomes the owner and is activated
                        // once the call returns.
                        WinFormsHelpers.ShowDialogTracked(this, ExpressMainForm.Instance);
                        ExpressMainForm.Instance.Activate();
                    }

                    break;
            }
        }

        public async Task ShowOrder(Form form, OrderEditSource editSource, int orderId =
            0, bool reloadData = false) {
            this.ResetForm();

            // The edit source is stored before the load runs.
            this.editSource = editSource;
            await this.LoadOrderAsync(orderId, reloadData);

            if (this.Visible)
                return;

            if (form != null)
            {
                // The owner field is assigned only when a form is passed. A null form leaves it as
                // it was.
                this.owner = form;
                WinFormsHelpers.ShowDialogTracked(this, form);
            }
            else
            {
                WinFormsHelpers.ShowDialogTracked(this, null);
            }
        }

        /// <summary>
        /// Callers cannot await this method. The splash stays up until the refresh for the selected
        /// index has finished.
        /// </summary>
        public async void goToTabPage()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Index 0, index 7 and any other value refresh nothing, but the splash is still shown
            // and closed.
            switch (this.tabControl.SelectedTabPageIndex)
            {
                case 1:
                    await this.RefreshDataAsync();
                    break;
                case 2:
                    // Calls the tab-change handler directly with billingOptions as both the
                    // previous and the new page. The handler is not awaited, so the splash may
                    // close before it completes.
                    this.OnTabPageChangedAsync(this.secondaryTabs, new TabPageChangedEventArgs(this.billingOptions, this.billingOptions));
                    break;
                case 3:
                    await this.RefreshAdditionalOptionsUi();
                    break;
                case 4:
                    await this.RefreshDocumentInfoAsync();
                    break;
                case 5:
                    this.ShowPatientHistory();
                    break;
                case 6:
                    await this.LoadOrderHistoryAsync();
                    break;
                case 7:
                    break;
                default:
                    break;
            }

            SplashHelper.CloseSplash(true);
        }

        private async Task<List<CaseOrderRequisitionDTO>> LoadCaseRequisitionsAsync()
        {
            // Task.Run keeps the synchronous fetch off the UI thread.
            return await Task.Run(() => this.GetCaseRequisitions());
        }

        private async Task<TabCommentsInfo> LoadCommentsTabAsync()
        {
            return await Task.Run(() => this.BuildCommentsTab());
        }

        private async Task<List<DocumentOrderRequisitionDTO>> LoadRequisitionDocumentsAsync()
        {
            return await Task.Run(() => this.GetRequisitionDocuments());
        }
    }
}
