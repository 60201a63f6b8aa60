/*
 * Resets the requisition screen to a blank state, waits for background requisition jobs, and
 * reacts to form activation and keyboard shortcuts. It also moves tests into the selection tree,
 * auto-selects the ordering physician and shows patient history. ResetForm is shared by the reset
 * button and Ctrl+Delete, and it clears patientId, requisitionId and isBusy along with each
 * section. The isBusy flag gates several paths: activation runs the background work only when it
 * is false, while Ctrl+Delete and physician auto-selection do nothing while it is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LIS.Express.Controls.ExpressBackWithHistory;
using LIS.Express.Controls.ExpressOrderRequisitionDocuments;
using LIS.Express.Controls.ExpressOrderRequisitionHeader;
using LIS.Express.Controls.ExpressPatientFinder;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Express.Controls.Order;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Services.Hangfires;

internal partial class 
    ExpressOrderRequisitionForm
    : ScannerForm,
        IGridSelectionHost,
        IDisposable
{
    /// <summary>
    /// Leaves Save visible but disabled and the tabs disabled until a new patient is loaded; the
    /// null-conditional calls skip sections that are still null.
    /// </summary>
    private void ResetForm()
    {
        Text = formTitle;
        saveButton.Visible = true;
        saveButton.Enabled = false;
        closeButton.Visible = false;
        SetTabsEnabled(false);
        isBusy = false;
        patientId = 0;
        requisitionId = null;
        // Returns to the first tab only when the tab control exists and has at least one page.
        if (mainTabControl != null)
        {
            if (mainTabControl.TabPages.Any())
            {
                mainTabControl.SelectedTabPageIndex = 0;
            }
        }

        patientFinder.Visible = true;
        backWithHistory.Visible = true;
        // This only ever turns patient history on; when there are no recent local patients the
        // flag keeps its current value.
        if (patientFinder.HasRecentLocalPatients())
        {
            patientFinder.PatientHistoryEnabled = true;
        }

        requisitionHeader.ClearAll();
        priorityComboBox.EditValue = OrderPriority.Normal;
        clinicalInfoComboBox.EditValue = MIVITIX.Core.Shared.Enums.ReferenceLab.ClinicalInfo.ShowNotSend;
        busyState.Value = DateTime.Today;
        urgentCheckBox.Checked = false;
        physicianList.ResetSelection();
        requisitionGrid.ClearFilters();
        testsTree.ResetState();
        orderingSection?.ClearComments();
        billingControl?.Reset();
        labelSection?.Reset();
        clientService?.ClearState();
        billingSection?.ResetOptions();
        attachmentSection?.ClearCopies();
        patientHistoryTab?.ResetHistory();
        documentsView?.Clear();
        documentsSection?.ResetView();
    }

    /// <summary>
    /// Blocks the calling thread, but only when the job status starts as Unknown and a job exists;
    /// jobExists is read once, so the loop then runs until the status changes. The using block
    /// disposes the service once waiting ends.
    /// </summary>
    private void WaitForRequisitionJob(int requisitionId)
    {
        using (var requisitionService =
               GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
        {
            var status = requisitionService.GetRequisitionJobStatus(requisitionId);
            var jobExists = HangfireBackgroundService.ExistRequisitionJob(requisitionId);
            if (status is OrderRequisitionStatus.Unknown && jobExists)
            {
                // Starts processing once before polling, so an existing but idle job gets a chance
                // to run.
                HangfireBackgroundService.ProcessRequisitions(new List<int> {requisitionId});
            }

            for (var elapsed = 0; status is OrderRequisitionStatus.Unknown && jobExists;)
            {
                Thread.Sleep(1000);
                elapsed += 1000;
                status = requisitionService.GetRequisitionJobStatus(requisitionId);
                // The status is polled every second, and a restart resets the counter. For
                // example, with restartIntervalMs 5000, the restart happens at elapsed 6000, since
                // 5000 is not greater than 5000.
                if (status is OrderRequisitionStatus.Unknown && elapsed > restartIntervalMs)
                {
                    HangfireBackgroundService.RestartRequisitionJobs(new[] {requisitionId});
                    elapsed = 0;
                }
            }
        }
    }

    private void OnFormActivated(object? sender, EventArgs e)
    {
        // LoadAllAsync starts on every activation, and its task is stored in loadTask without
        // being awaited here.
        this.loadTask = this.LoadAllAsync();
        if (this.isBusy == false)
        {
            this.RunInBackground();
            this.RunSecondaryInBackground();
        }
        else
        {
            // When busy, no background work starts; the header alerts are shown again instead.
            this.requisitionHeader.ShowAllAlerts();
            if (this.alertOnInactiveTests)
            {
                MessageDialogs.ShowMessage(
                    this.BuildInactiveTestsMessage(),
                    ReviewStage.Approved,
                    MessageBoxButtons.OK,
                    ResourceStrings.GetString2(259986), this);
            }
        }

        this.requisitionGrid.Focus();
    }

    private string BuildInactiveTestsMessage()
    {
        // Appends each inactive test name on its own line, so tests A and B give the header, then
        // "A", a newline and "B". Aggregate without a seed throws when no test is inactive, so
        // this needs at least one.
        var header = LIS.Properties.Resources.RequisitionInactiveTestAlert +
                ResourceStrings.GetString2(145930);
        return header + this.testsTree.GetTests()
            .Where(test => test.TestActive == false)
            .Select(test => test.TestName)
            .Aggregate((current, next) => current + System.Environment.NewLine + next);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Ctrl+Enter loads; it also matches with Shift or Alt held.
        if (e.KeyCode == Keys.Enter && e.Control)
        {
            // Suppressing the key press keeps the Enter from also reaching the focused control.
            e.SuppressKeyPress = true;
            this.OnLoadAsync(this, new EventArgs());
        }

        // The two shortcuts are checked independently; Ctrl+Delete clears the form only when it is
        // not busy.
        if (e.Control && e.KeyCode == Keys.Delete)
        {
            e.SuppressKeyPress = true;
            if (this.isBusy == false)
            {
                this.ResetForm();
            }
        }
    }

    private void LoadTestTreeByIds(IEnumerable<int> selectedIds)
    {
        // Only tests whose id is in selectedIds are moved; they are removed from the
        // tree before being set again so none ends up twice.
        var selectedTests = this.testsTree.GetTests()
            .Where(test => selectedIds.Contains(test.Id))
            .ToList();
        this.testsTree.RemoveTests(selectedTests);
        this.SetTestsAndRefresh(selectedTests);
    }

    private void LoadTestTreeFromRequisition(IEnumerable<int> testIds, int medicationOwnerId)
    {
        // Builds tree entries from active requisitions whose id is among testIds, owned by the medication;
        // AddMissingTests adds only those not already present.
        var selectedTests = this.activeRequisitions
            .Where(dto => testIds.Contains(dto.Id))
            .Select(dto => new TreeTestInfo { Id = dto.Id, Code = dto.Code, TestName = dto.Name, ReferenceLab = dto.ReferenceLab, LimitedCoverage = dto.LimitedCoverage, OrderEntryAlert = dto.OrderEntryAlert, TestType = dto.Type, BillingType = dto.BillingType, HasABN = dto.HasABN, HasAOEs = dto.HasAOEs, ConfirmatoryMedicationIdOwner = medicationOwnerId })
            .ToList();
        this.testsTree.AddMissingTests(selectedTests);
        // Specimens are notified with the full built list, including tests the tree already had.
        this.NotifySpecimensChanged(selectedTests);
    }

    private void AutoSelectOrderingPhysician(ExpressOrderRequisitionHeader sender, int orderPhysicianId)
    {
        // An id of 0 means no physician, so nothing is selected.
        if (orderPhysicianId == 0 || this.isBusy)
        {
            return;
        }

        // The pattern "is false" also lets a missing setting or a null value through, so only an
        // explicit false turns auto-selection off. An already selected physician is left alone.
        if (SettingsStore.LoadSetting<GeneralSetting>()
                ?.AutocompleteOrderingPhysicianNewRequisition is false
            || this.physicianList.SelectedRowHandles.Contains(
                orderPhysicianId))
        {
            return;
        }

        this.physicianList.SelectedHandles = new[] {orderPhysicianId};
        // The change handler is called directly, with the id as added and an empty removed list,
        // so the rest of the form reacts as it would to a user selection.
        this.OnPhysicianChanged(this.physicianList, new CollectionChangedEventArgs(
            new List<int> {orderPhysicianId},
            Enumerable.Empty<int>().ToList()));
    }

    private void OnResetClicked(object sender, EventArgs e)
    {
        this.ResetForm();
    }

    private void ShowPatientHistory()
    {
        // The splash closes before the header check, so it closes even when no patient is shown.
        SplashHelper.CloseSplash(true);
        if (this.requisitionHeader.HasInfo())
        {
            // The history tab is created once and reused; the first call loads history for the
            // patient, and later calls only filter it by the current patient id.
            if (this.patientHistoryTab == null)
            {
                this.patientHistoryTab =
                    TabPanelFactory.AddPatientHistoryTab(this.mainTabControl, this.documentsTab,
                        this.patientHistoryTab);
            }

            if (this.patientHistoryTab.HasLoadedHistory() == false)
            {
                this.patientHistoryTab.LoadPatientHistory(this.requisitionHeader.PatientId);
            }
            else
            {
                this.patientHistoryTab.FilterByPatient(this.requisitionHeader.PatientId);
            }
        }
    }
}
