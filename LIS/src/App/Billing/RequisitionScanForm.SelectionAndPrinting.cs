/*
 * Handles selection, printing and cleanup for a requisition scan form. It records ids a sync
 * worker could not save, and enables grid export options and buttons from the current selection.
 * The de-duplicated ids of selected requisitions go to document-selection and case-linking
 * helpers. It prints Zebra labels as one job per order code and removes requisitions from the
 * loaded list, resetting filters once that list is empty. It also releases the services the form
 * owns when it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Printing;

namespace App.Billing;

internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
{
    // ISelectionTracker: the ids a sync worker could not save yet, kept until they are synced.
    public HashSet<int> UnsavedIds { get; } = new HashSet<int>();

    /// <summary>
    /// UnionWith merges into the set, so an id reported more than once is kept only once.
    /// </summary>
    public void MarkUnsaved(List<int> ids) => UnsavedIds.UnionWith(ids);

    private void UpdateButtonStates(object sender, SelectedRowsEventArgs e)
    {
        List<RequisitionSummary> distinctRequisitionDataTableRows2 = feeGrid.GetSelectedRowObjects<RequisitionSummary>().Distinct().ToList();
        int selectedRows = e.SelectedRows;
        feeGrid.SetExportOptions(selectedRows == 1, new[] { ResourceStrings.GetString2(278034) });
        feeGrid.SetExportOptions(selectedRows > 0, new[] { ResourceStrings.GetString2(278069), ResourceStrings.GetString2(278106), ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210307) });
        // Because of the short-circuit, First is only reached when exactly one row is reported
        // selected.
        feeGrid.SetExportOptions(selectedRows == 1 && distinctRequisitionDataTableRows2.First().RequisitionStatusJob != 0, new[] { ResourceStrings.GetString2(278155) });
        busyIndicator.Enabled = selectedRows > 0;
        // Enabled only when at least one selected requisition has a test order entered.
        closeButton.Enabled = selectedRows > 0 && distinctRequisitionDataTableRows2.Any((RequisitionSummary pr) => pr.IsTestOrderEntered);
    }

    private void SelectDocumentsClick(object sender, ItemClickEventArgs e)
    {
        // Repeated ids are dropped, and an empty selection returns before the helper is called.
        List<int> distinctSelectedRows2 = feeGrid.LoadedSelectedIds.Distinct().ToList();
        if (!distinctSelectedRows2.Any())
        {
            return;
        }
        ExpressDocumentHelper.SelectRequisitionDocuments(distinctSelectedRows2, this);
    }

    private void PrintSelectedClick(object sender, ItemClickEventArgs e)
    {
        // The ids are de-duplicated the same way as for document selection, and nothing happens
        // with an empty selection.
        List<int> distinctSelectedRows2 = feeGrid.LoadedSelectedIds.Distinct().ToList();
        if (!distinctSelectedRows2.Any())
        {
            return;
        }
        CaseLinkHelpers.LinkRequisitionCasesAsync(this, distinctSelectedRows2.ToArray());
    }

    private void ShowBusyIndicator(object sender, EventArgs e)
    {
        busyIndicator.SetAdornerVisible(true);
    }

    private void HideBusyIndicator(object sender, EventArgs e)
    {
        busyIndicator.SetAdornerVisible(false);
    }

    private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
    {
        // Only row indicator cells of rows with non-negative handles are rewritten.
        if (!e.Info.IsRowIndicator || e.RowHandle < 0)
        {
            return;
        }
        if (sender is GridView gridView2)
        {
            gridView2.EnsureRowLoaded(e.RowHandle, delegate
            {
                // Runs once the row is loaded and keeps the text after the first '|', so "7|Smith"
                // shows "Smith".
                e.Info.DisplayText = e.Info.DisplayText.Split('|')[1];
            });
        }
    }

    private static void PrintZebraLabels(ZebraPrinterConnection connection, ZebraPrintSettings settings, IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> labels)
    {
        // Labels are grouped by their category, the order code, so each order's labels are sent
        // as one print job and marked printed once.
        IEnumerable<IGrouping<string, ZebraLabel<ZebraOrderDataFieldSet>>> labelGroups = labels.GroupBy(DelegateCache.Instance.GetZebraCategory);
        using IOrderServices orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>();
        // Each group is sent as its own print job.
        foreach (IGrouping<string, ZebraLabel<ZebraOrderDataFieldSet>> item in labelGroups)
        {
            if (ZebraBus.Default.SendPrintJobs(item, connection, settings))
            {
                // A group is marked printed only when SendPrintJobs returns true, so a group whose
                // send fails stays unmarked.
                orderServices.SetPrintedLabel(item.Key);
            }
        }
    }

    private void RemoveRequisitionIds(ICollection<int> requisitionIds)
    {
        // The splash is shown before the removal starts and is closed again after the grid
        // refresh.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(278212), false, false, ParentFormState.Locked);
        foreach (int requisitionId in requisitionIds)
        {
            RequisitionSummary requisition = items.SingleOrDefault((RequisitionSummary prt) => prt.Id == requisitionId);
            // Ids with no matching requisition are skipped.
            if (requisition != null)
            {
                items.Remove(requisition);
            }
        }
        if (!items.Any())
        {
            // Once the last requisition is removed, the date and selection filters are reset as
            // well.
            ClearFilters();
        }
        // The grid refresh runs after the removals so that it shows the shortened list.
        feeGrid.RefreshEngine(false);
        SplashHelper.CloseSplash(true);
    }

    private void ShowAlertMessage()
    {
        MessageDialogs.ShowMessage(() => LIS.Properties.Resources.RequisitionHasOrderEntryAlert, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
    }

    private void ClearFilters()
    {
        fromDate.SetValue(null);
        endDateEdit.SetValue(null);
        calculatorGrid.ClearSelection();
        billingGrid.ReloadSelection();
        busyIndicator.ClearComments();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Null-conditional calls let disposal proceed when a member was never created. The
            // base class is disposed last.
            components?.Dispose();
            feeService?.Dispose();
            dataComponent?.Dispose();
        }
        base.Dispose(disposing);
    }

    protected override void OnAfterLoad()
    {
        base.OnAfterLoad();
        // The tooltip is set after the base load step has run.
        ToolTips.SetToolTip(saveButton, string.Format(LocalizedStrings.SearchButton, ResourceStrings.GetString2(16754)));
    }
}
