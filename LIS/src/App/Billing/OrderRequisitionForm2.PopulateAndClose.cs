/*
 * Fills the requisition form from stored data and handles the flows that finish, save, close or
 * change it. PopulateRequisition loads an existing requisition on a worker thread, then pushes its
 * physicians, tests, header values, collection sites and specimens into the form's controls and
 * order model. FinishAndCloseAsync and SaveAndCloseAsync each show a splash before running their
 * work, then close the dialog with OK when it succeeds. ShowAoeAnswersAsync opens a modal answers
 * dialog for the current order. ApplyPatient switches the form to a chosen patient and waits for
 * the background load task before returning focus.
 */
namespace App.Billing;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressOrderRequisitionHeader;
using LIS.Services.Setting;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using Task = System.Threading.Tasks.Task;

internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
{
    private async Task PopulateRequisition(int requisitionId)
    {
        // The splash is shown only when none is visible, so a splash opened earlier is reused, and
        // the CloseSplash call at the end of this method closes it.
        if (!SplashHelper.IsSplashVisible)
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402684), false, false, ParentFormState.Unlocked);
        await RefreshDataAsync();

        var generalSetting = SettingsStore.LoadSetting<GeneralSetting>();
        // When no general setting is stored, autocomplete of the ordering physician defaults to
        // on.
        var autoComplete = generalSetting == null || generalSetting.AutocompleteOrderingPhysicianNewOrder;

        var mainTab = new MainTabState();
        mainTab.requisitionId = requisitionId;
        // The requisition loads on the thread pool so the UI thread is not blocked, and the rest
        // of the method runs after the await.
        RequisitionMainTabDTO requisition = await Task.Run(new Func<RequisitionMainTabDTO>(mainTab.LoadRequisitionMainTab));

        SetPagesEnabled(true);
        SetCaptionDefault(ResourceStrings.GetString2(402755) + requisition.Code);
        ShowEditMode(true);
        this.requisitionHeader.SetHeaderType(HeaderType.Order);
        this.requisitionId = requisitionId;
        this.patientId = requisition.PatientId;
        this.currentOrderNumber = requisition.Code;
        this.backWithHistory.Visible = false;
        this.patientFinder.Visible = false;
        this.requisitionHeader.SetRequisitionId(requisitionId);
        this.requisitionHeader.BillingStatusVisibility(true);

        this.isBusy = requisition.PrintedLabels;
        this.reactivationRuleApplied = requisition.ReactivationRuleApplied;
        this.loadCount = requisition.ScheduleTimes;
        this.Updated = false;

        // Example: with Physicians [5] and a primary physician of 7 while autocomplete is on, the
        // list becomes [5, 7]. If the primary is 5, no duplicate is added, and with autocomplete
        // off only [5] is kept.
        if (requisition.Physicians.Any() || requisition.PatientPrimaryPhysicianId.HasValue)
        {
            if (autoComplete)
            {
                if (requisition.PatientPrimaryPhysicianId.HasValue)
                {
                    if (!requisition.Physicians.Contains(requisition.PatientPrimaryPhysicianId.Value))
                    {
                        requisition.Physicians.Add(requisition.PatientPrimaryPhysicianId.Value);
                    }
                }
            }
            this.physicianSelection.SelectedHandles = requisition.Physicians;
            // Every selected physician is passed as added and none as removed, so the change
            // handler treats the whole selection as new.
            ApplyPhysicianChanges(this.physicianSelection, new CollectionChangedEventArgs(requisition.Physicians.ToList(), new List<int>()));
        }

        // The requisitionId field was set from the argument above, so this check always passes
        // here.
        if (this.requisitionId.HasValue)
            this.orderModel.SetOrderId(this.requisitionId.Value);
        this.orderModel.ReplaceTests(BuildTestTree(requisition.TestsDto));

        // This is true only when at least one test is Pending. An empty test list gives false.
        isInitialized = this.requisitionId.HasValue && requisition.TestsDto.Any(test => test.Status == MIVITIX.Core.Shared.Enums.TestStatus.Pending);

        this.requisitionHeader.SetRequisitionStatus(requisition.Status);
        this.requisitionHeader.SetCancellationReasons(requisition.CancellationReasons?.ToList());
        this.collectionDateValue.Value = requisition.CollectionDate;
        this.priorityCombo.EditValue = requisition.Priority;
        this.clinicalInfoCombo.EditValue = requisition.Fasting;

        // The selected sites are stored first, then read back, so the list reflects the
        // requisition's sites.
        this.orderModel.SetCheckedIds(requisition.CollectionSitesIds.ToList());
        this.orderModel.GetCheckedIds();
        this.requisitionHeader.RefreshControl();

        SetSpecimens(requisition.SpecimensDto.Select(DelegateCache.Instance.ToOrderSpecimenDto).ToList());

        SplashHelper.CloseSplash(true);
    }

    private async Task FinishAndCloseAsync(bool refreshOnFinish)
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402802), false, false, ParentFormState.Unlocked);
        await FinalizeAsync();

        var generalSetting = SettingsStore.LoadSetting<GeneralSetting>();
        // When the setting is missing, the null-conditional yields null, which is not true, so an
        // existing requisition still closes the form.
        if (this.requisitionId.HasValue && generalSetting?.KeepOpenAfterConvertingRequisition != true)
        {
            this.Updated = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
            return;
        }

        // This point is reached only for a new requisition or when the form stays open, and the
        // form is reset only if the caller asks for it.
        if (refreshOnFinish)
            ResetForm();
    }

    private async Task SaveAndCloseAsync()
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402827), false, false, ParentFormState.Unlocked);
        // If the save reports failure, the dialog stays open with its current result.
        if (await SaveAsync2())
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }

    private async Task ShowAoeAnswersAsync()
    {
        // With no order id, there are no answers to show and no splash is opened.
        if (!this.orderId.HasValue)
            return;

        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
        // The splash closes once the form is built and before the modal dialog opens, and the
        // using block disposes the form after the dialog returns.
        using (var answersForm = await AoeAnswersForm.CreateAsync(this.orderId.Value))
        {
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(answersForm, this);
        }
    }

    private async void ApplyPatient(int patientId)
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399868), false, false, ParentFormState.Unlocked);
        SetPagesEnabled(true);
        this.patientId = patientId;
        this.tabControl.SelectedTabPageIndex = 0;
        this.patientFinder.Visible = false;
        this.requisitionHeader.SetPatientId(this.patientId);
        // BeginInvoke queues the alerts to run after the current message, once the rest of this
        // setup has finished.
        BeginInvoke(new MethodInvoker(ShowAlerts));
        this.clientId = this.requisitionHeader.ClientId;
        ShowEditMode(true);

        // If the background load is not complete, a second splash with its own message is shown
        // while it is awaited. A faulted or cancelled task also goes this way, and awaiting it
        // rethrows.
        if (this.loadTask.Status != TaskStatus.RanToCompletion)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(255323), false, true, ParentFormState.Unlocked);
            await this.loadTask;
        }

        SplashHelper.CloseSplash(true);
        this.orderPanel.Focus();
    }
}
