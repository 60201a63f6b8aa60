/*
 * Opens the requisition form as a tracked dialog, either after a test lookup screens out certain
 * stages or after loading a client's requisition, and reloads whichever main tab is selected while
 * a splash screen locks the parent. The Load…Async wrappers run synchronous loaders on the thread
 * pool so UI code can await their results.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using LIS.Forms.Main;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Documents;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        public async Task ShowRequisitionAsync(int requestId, Form parentForm)
        {
            // The lookup result decides whether the form is shown at all: three stages only
            // produce an alert and return without opening the form.
            var stage = await RunTestLookupAsync(requestId);

            switch (stage)
            {
                case Stage.Opened:
                    MessageDialogs.ShowMessage(() => Resources.ChooseUnblockedPatientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                    break;
                case Stage.Disposed:
                    MessageDialogs.ShowMessage(() => Resources.ChooseUnblockedClientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                    break;
                case Stage.Loaded:
                    MessageDialogs.ShowMessage(() => Resources.ChooseActivePatientClientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                    break;
                default:
                    // Any other stage clears earlier state and returns to the first tab before the
                    // patient is set, so the dialog does not open on a tab left over from a
                    // previous use.
                    ResetForm();
                    mainTabControl.SelectedTabPageIndex = 0;
                    SetPatient(requestId);

                    if (parentForm != null)
                    {
                        WinFormsHelpers.ShowDialogTracked(this, parentForm);
                    }
                    else
                    {
                        // With no parent given, the main form instance becomes the owner and is
                        // activated again afterwards.
                        WinFormsHelpers.ShowDialogTracked(this, ExpressMainForm.Instance);
                        ExpressMainForm.Instance.Activate();
                    }
                    break;
            }
        }

        public async Task OpenRequisitionAsync(int clientId, bool includeClosed, Form parentForm)
        {
            ResetForm();
            await OpenRequisitionWithoutFormAsync(clientId, includeClosed);
            // A null parent falls back to this form itself as the owner argument.
            WinFormsHelpers.ShowDialogTracked(this, parentForm ?? this);
        }

        private async void RefreshCurrentTab()
        {
            // The splash locks the parent form while the tab reloads and is closed only after the
            // matching branch has finished.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Index 0 and any index above 7 match no case, so only the splash is shown and closed.
            switch (mainTabControl.SelectedTabPageIndex)
            {
                case 1:
                    await RefreshTestTreeAsync();
                    break;
                case 2:
                    // Calls the section-changed handler directly, passing the history tab as both
                    // the new and previous page, so that tab reloads as if it had just been
                    // selected.
                    OnSectionTabChanged(detailTabControl, new TabPageChangedEventArgs(historyTab, historyTab));
                    break;
                case 3:
                    await LoadAdditionalOptionsTabAsync();
                    break;
                case 4:
                    await ValidateRequisitionAsync();
                    break;
                case 5:
                    ShowPatientHistory();
                    break;
                case 6:
                    await LoadFormAsync();
                    break;
                case 7:
                    await CheckPatientAlertsAsync();
                    break;
            }

            SplashHelper.CloseSplash(true);
        }

        private async Task<List<CaseOrderRequisitionDTO>> LoadCasesAsync()
        {
            // Task.Run keeps the synchronous loader off the UI thread, and the await passes its
            // list back to the caller.
            return await Task.Run(new Func<List<CaseOrderRequisitionDTO>>(LoadCases));
        }

        private async Task<TabCommentsInfo> LoadCommentsTabAsync()
        {
            return await Task.Run(new Func<TabCommentsInfo>(LoadCommentsTab));
        }

        private async Task<List<DocumentOrderRequisitionDTO>> LoadDocumentsAsync()
        {
            return await Task.Run(new Func<List<DocumentOrderRequisitionDTO>>(LoadDocuments));
        }
    }
}
