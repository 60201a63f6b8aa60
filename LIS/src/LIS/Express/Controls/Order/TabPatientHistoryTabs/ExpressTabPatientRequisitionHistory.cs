/*
 * Shows one patient's requisition history in a grid hosted by a GridExportPanel. The user can
 * filter it by status and launch forms to edit, load, create or cancel requisitions and to change
 * collection data, or open a PDF report of the listed rows. InitializeTab must run first: it
 * builds the EntityGridController through ConfigurateGrid and subscribes the panel's filter,
 * selection and report events. After that, ApplyPatientContext and ResetPatient only change the
 * shared patient and visit fields. Selection changes drive SetContextMenuStatus, which shows or
 * hides toolbar items, and most handlers end by calling ClearSelection3 on the controller once
 * their dialog closes.
 */
using App.Billing;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LIS.Express.Controls.Order.TabPatientHistoryTabs.Enum;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.ViewModels.History;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Resources = MIVITIX.Core.Shared.Resources.Strings;

namespace LIS.Express.Controls.Order.TabPatientHistoryTabs;

/// <summary>
/// User control for displaying and managing patient requisition history.
/// Provides grid view with filtering, order editing, and cancellation capabilities.
/// </summary>
public class ExpressTabPatientRequisitionHistory : XtraUserControl
{
    #region Fields

    /// <summary>
    /// These names are used twice: to register the bar items in ConfigurateGrid and to toggle them
    /// in SetContextMenuStatus. A renamed constant still changes both places, but a literal used in
    /// only one of them would break the link.
    /// </summary>
    private const string BarEdit = "barButtomEdit";
    private const string BarNewRequisition = "btnNewRequisition";
    private const string BarRequisitionData = "btnRequisitionData";
    private const string BarMoreOptions = "barMoreOptions";
    private const string BarCollectionDate = "barCollectionDate";
    private const string BarCollectedBy = "barCollectedBy";
    private const string BarEditOrder = "barEditOrder";
    private const string BarCancelRequisition = "barCancelRequisition";

    /// <summary>
    /// Zero means no patient. While it is zero, OnCreateRequisitionClick returns at once and the
    /// new-requisition item is hidden.
    /// </summary>
    private int _patientId;
    /// <summary>
    /// Compared with the selected row's Id in SetContextMenuStatus to hide the Edit item for that
    /// requisition.
    /// </summary>
    private int? _visitId;

    /// <summary>
    /// Holds the last status predicate built in GridStatus_OnValueChanged before it is handed to
    /// the controller.
    /// </summary>
    private System.Linq.Expressions.Expression<Func<PatientRequisitionHistoryDTO, bool>>? _filterRequisitionExpression;

    /// <summary>
    /// Assigned only in InitializeTab, so every member that touches it needs InitializeTab to have
    /// run first, or it throws NullReferenceException.
    /// </summary>
    private EntityGridController<PatientRequisitionHistoryDTO, PatientRequisitionHistoryGridDTO> _gridControl;

    private IContainer components;

    private GridExportPanel _gridStatus;

    #endregion

    #region Constructor

    public ExpressTabPatientRequisitionHistory()
    {
        InitializeComponent();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Set by InitializeTab and never cleared here, so the owner can tell whether the one-time
    /// setup has happened.
    /// </summary>
    internal bool IsTabInitialized { get; private set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// Binds patient requisition history data for specified patient and visit.
    /// </summary>
    /// <param name="patientId">Patient identifier.</param>
    /// <param name="visitId">Optional visit identifier.</param>
    internal void ApplyPatientContext(int patientId, int? visitId = null)
    {
        // For the same patient the method returns before the visit is stored. For example,
        // ApplyPatientContext(5, 9) while _patientId is already 5 keeps the previous _visitId.
        if (patientId.Equals(_patientId)) return;

        _patientId = patientId;
        _visitId = visitId;
        
        _gridControl.ClearSelection3();
    }

    internal void ResetPatient()
    {
        // Only the patient is cleared; _visitId keeps its last value until the next
        // ApplyPatientContext or InitializeTab.
        _patientId = 0;
        
        _gridStatus.ResetView();
    }

    internal void InitializeTab(int patientId, int? visitId = null)
    {
        IsTabInitialized = true;
        // The fields are set before the controller is built, so the source filter declared in
        // ConfigurateGrid reads the intended patient.
        _patientId = patientId;
        _visitId = visitId;
        
        // ConfigurateGrid is passed as the configuration callback for the new controller, which
        // both this control and the panel then work with.
        _gridControl = _gridStatus.ProcessSelection<PatientRequisitionHistoryDTO, PatientRequisitionHistoryGridDTO>(ConfigurateGrid);
        
        // The status choices come from FilterRequisitionStatusEnum, the same type
        // GridStatus_OnValueChanged casts the selected value back to.
        var filterTypes = EnumItem.GetEnumItems<FilterRequisitionStatusEnum>();
        _gridStatus.BindItems(filterTypes, 2);
        _gridStatus.ActionCompleted += GridStatus_OnValueChanged;
        _gridStatus.SelectionChanged += GridStatus_SelectionChanged;
        _gridStatus.AddSettingsChangedHandler(OnRequisitionsReport);
    }

    #endregion

    #region Private Methods - Grid Configuration

    private void ConfigurateGrid(EntityGridController<PatientRequisitionHistoryDTO, PatientRequisitionHistoryGridDTO> grid)
    {
        // The source filter lambda captures this, so it reads the current _patientId every time it
        // is evaluated rather than a copy. The Id column is hidden and kept out of customization,
        // and Status has no auto-filter row because status filtering comes from the panel's filter
        // choices.
        grid.WithSourceFilter(r => r.PatientId == _patientId)
            .AddColumn(r => r.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(), null, null, null, false, Priority2.None, null, false)
            .AddColumn(r => r.Code, column => column.WithCaption(ResourceStrings.GetString2(151298)), null, null, null, false, Priority2.None, null, false)
            .AddColumn(r => r.Priority, column => column.WithCaption(ResourceStrings.GetString2(146692)), null, null, null, false, Priority2.None, null, false)
            .AddColumn(r => r.CollectionDate, column => column.WithCaption(Resources.Strings.CollectionDate).WithDisplayFormat(ResourceStrings.GetString2(392919)), null, null, null, false, Priority2.None, null, false)
            .AddColumn(r => r.TestNames, column => column.WithCaption(ResourceStrings.GetString2(18281)), null, null, null, false, Priority2.None, null, false)
            .AddColumn(r => r.RequisitionPhysicians, column => column.WithCaption(ResourceStrings.GetString2(18080)), null, null, null, false, Priority2.None, null, false)
            .AddColumn(r => r.Status, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoFilter(false), null, null, null, false, Priority2.None, null, true)
            .AddColumn(r => r.OrderCode, column => column.WithCaption(ResourceStrings.GetString2(128339)).WithVisible(false), null, null, null, false, Priority2.None, null, false)
            .AddBarItem(new LISBarItem { Name = BarEdit, Caption = Resources.Strings.Edit, Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = OnBarButtonEditClick })
            .AddBarItem(new LISBarItem { Name = BarEditOrder, Caption = Resources.Strings.LoadInOrder, Image = LIS.Properties.Resources.loadRequisition_img18x17, ClickEvent = OnLoadRequisitionClick })
            .AddBarItem(new LISBarItem { Name = BarNewRequisition, DefaultEnabled = true, Caption = Resources.Strings.NewRequisition, Image = LIS.Properties.Resources.NewRequisition1, ClickEvent = OnCreateRequisitionClick })
            .AddBarItem(new LISBarItem { Name = BarMoreOptions, Caption = Resources.Strings.MoreOptions, 
                Children = new List<LISBarItem> 
                { 
                    new() { Name = BarRequisitionData, Caption = Resources.Strings.CollectionDate, Image = LIS.Properties.Resources.Result_History_16, ClickEvent = OnCollectionDateClick },
                    new() { Name = BarCollectedBy, Caption = Resources.Strings.CollectionBy, Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = OnCollectionByClick },
                    new() { Name = BarCollectionDate, Caption = Resources.Strings.RequisitionHistoryData, Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = OnEditRelatedOrderClick },
                    new() { Name = BarCancelRequisition, Caption = Resources.Strings.CancelRequisition, Image = LIS.Properties.Resources.Cancel_Requisitions_16, ClickEvent = OnCancelRequisitionClick },
                }
            });
    }

    #endregion

    #region Private Methods - Context Menu Handlers

    private async void OnCancelRequisitionClick(object? sender, ItemClickEventArgs e)
    {
        // The splash covers the asynchronous form creation and is closed as soon as the form
        // exists, before the dialog is shown.
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
        
        // Already cancelled rows are dropped. If every selected row is cancelled, the form still
        // opens with an empty list.
        var cancellableIds = GetSelectedEntities()
            .Where(r => r.Status != RequisitionStatus.Cancelled)
            .Select(r => r.Id)
            .ToList();
            
        using (var form = await RequisitionForm.CreateAsync(cancellableIds))
        {
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(form, ParentForm);
            _gridControl.ClearSelection3();
        }
    }

    private async void OnEditRelatedOrderClick(object? sender, ItemClickEventArgs e)
    {
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413915), false, false);
        // Nothing is done when no row is selected or the row has no RelatedEntryId; in both cases
        // the splash is closed before returning so it does not stay on screen.
        var selectedDTO = GetSelectedEntities().FirstOrDefault();

        if (selectedDTO?.RelatedEntryId is null)
        {
            SplashHelper.CloseSplash(true);
            return;
        }

        using (var form = new OrderRequisitionForm2())
        {
            SplashHelper.CloseSplash(true);
            await form.ShowOrder(ParentForm, OrderEditSource.Default, selectedDTO.RelatedEntryId.Value, true);
        }
    }

    private async void OnLoadRequisitionClick(object? sender, ItemClickEventArgs e)
    {
        // This handler reads the selection through the panel's generic helper instead of
        // GetSelectedEntities, and it returns before any splash is shown.
        var selectedDTO = _gridStatus.GetSelectedEntities<PatientRequisitionHistoryGridDTO>().FirstOrDefault();
        
        if (selectedDTO == null)
            return;
            
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
        using (var form = new OrderRequisitionForm2())
        {
            SplashHelper.CloseSplash(true);
            await form.OpenOrderForm(selectedDTO.Id, ParentForm);
        }
        // The selection is cleared only after the form has been disposed.
        _gridControl.ClearSelection3();
    }

    private async void OnBarButtonEditClick(object? sender, EventArgs e)
    {
        var selectedDTO = GetSelectedEntities().FirstOrDefault();
        
        if (selectedDTO is null)
            return;
            
        // The splash is shown only after a row is confirmed, so the early return needs no
        // CloseSplash.
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
        using (var form = new ExpressOrderRequisitionForm())
        {
            SplashHelper.CloseSplash(true);
            await form.OpenRequisitionAsync(selectedDTO.Id, true, ParentForm);
            _gridControl.ClearSelection3();
        }
    }

    private async void OnCreateRequisitionClick(object? sender, ItemClickEventArgs e)
    {
        if (_patientId == 0) return;
        
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
        using (var form = new ExpressOrderRequisitionForm())
        {
            SplashHelper.CloseSplash(true);
            // A new requisition is tied to the current _patientId; the guard above keeps a zero id
            // from reaching the form.
            await form.ShowRequisitionAsync(_patientId, ParentForm);
        }
        _gridControl.ClearSelection3();
    }

    private void OnCollectionDateClick(object? sender, ItemClickEventArgs e)
    {
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
        
        // The form receives every row handle the controller reports, as an array.
        using (var form = new CollectionDateForm(_gridControl.GetRowHandles().ToArray()))
        {
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(form, ParentForm);

            // The selection is cleared only when the user confirms with OK.
            if (form.DialogResult == DialogResult.OK)
            {
                _gridControl.ClearSelection3();
            }
        }
    }

    private void OnCollectionByClick(object? sender, ItemClickEventArgs e)
    {
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
        var dialog = new CollectedByDialog(_gridControl.GetRowHandles().ToArray(), true);
        SplashHelper.CloseSplash(true);
        // Unlike most handlers, this dialog is owned by the control itself rather than ParentForm.
        WinFormsHelpers.ShowDialogTracked(dialog, this);

        // The selection is cleared only when the dialog reports a change.
        if (dialog.Updated)
        {
            _gridControl.ClearSelection3();
        }
    }

    private void OnRequisitionsReport(Dictionary<string, object> parameters)
    {
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
        // The row handles are used as requisition Ids in the Contains test below. When there are
        // none, the splash is closed and no report is built.
        var requisitionIds = _gridControl.GetRowHandles().ToList();

        if (!requisitionIds.Any())
        {
            SplashHelper.CloseSplash(true);
            return;
        }

        // The Where filter is lazy, so the service must stay undisposed until the report has read
        // the requisitions. That is why the report's using block sits inside the service's.
        using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
        {
            var requisitions = service.GetAllEntities().Where(r => requisitionIds.Contains(r.Id));

            using (var report = ReportFactory.Instance.CreateReport<Requisition>(requisitions, ReportTypeEnum.PatientRequisitions, ReportFormat.Pdf, null, null, null))
            {
                report.BringToFront();
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, ParentForm);
            }
        }
    }

    #endregion

    #region Private Methods - Event Handlers

    private void GridStatus_OnValueChanged(object? sender, SelectedValueEventArgs e)
    {
        // Pending and Done map to equality tests on Status. Any other member gets pt => true,
        // which removes status filtering. For example, choosing Done keeps only rows whose Status
        // is RequisitionStatus.Done.
        var requisitionStatusFilter = (FilterRequisitionStatusEnum)e.SelectedValue;

        switch (requisitionStatusFilter)
        {
            case FilterRequisitionStatusEnum.Pending:
                _filterRequisitionExpression = pt => pt.Status == RequisitionStatus.Pending;
                break;
            case FilterRequisitionStatusEnum.Done:
                _filterRequisitionExpression = pt => pt.Status == RequisitionStatus.Done;
                break;
            default:
                _filterRequisitionExpression = pt => true;
                break;
        }

        _gridControl.SetFilter(_filterRequisitionExpression);
        _gridControl.ClearSelection3();
    }

    private void GridStatus_SelectionChanged(object? sender, SelectedRowsEventArgs e)
    {
        SetContextMenuStatus();
    }

    private void SetContextMenuStatus()
    {
        // Both flags come from GetVisibleRowCount, not from the selected rows. For example, with
        // one visible row and nothing selected, singleSelection is true and selectedDTO is null,
        // so Edit is shown while LoadInOrder is hidden.
        var anySelection = _gridControl.GetVisibleRowCount() > 0;
        var singleSelection = _gridControl.GetVisibleRowCount() == 1;
        var selectedRows = GetSelectedEntities();
        var selectedDTO = selectedRows.FirstOrDefault();
        
        var isVisitRequisition = selectedDTO is not null && _visitId.HasValue && selectedDTO.Id == _visitId.Value;
        
        _gridControl.SetColumnsVisible(singleSelection && !isVisitRequisition, new[] { BarEdit });
        _gridControl.SetColumnsVisible(selectedDTO is not null && singleSelection && selectedDTO.Status == RequisitionStatus.Pending, new[] { BarEditOrder });
        _gridControl.SetColumnsVisible(anySelection, new[] { BarCollectedBy, BarRequisitionData });
        _gridControl.SetColumnsVisible(_patientId > 0, new[] { BarNewRequisition });
        _gridControl.SetColumnsVisible(singleSelection && selectedDTO?.RelatedEntryId is not null, new[] { BarCollectionDate });

        // All returns true on an empty sequence, so with no selected rows the cancel item stays
        // hidden even when rows are visible.
        var allCancelled = selectedRows.All(r => r.Status == RequisitionStatus.Cancelled);
        _gridControl.SetColumnsVisible(anySelection && !allCancelled, new[] { BarCancelRequisition });
    }

    private IEnumerable<PatientRequisitionHistoryGridDTO> GetSelectedEntities()
    {
        // Each selected handle is turned into a row. Rows the async grid has not loaded yet arrive
        // as NotLoadedObject and are skipped. Every other row must be a
        // ReadonlyThreadSafeProxyForObjectFromAnotherThread, or the cast throws. Its OriginalRow
        // may still yield null, which is why callers null-check the first element. ToList fixes
        // the result so later enumerations do not query the grid again.
        var gridView = _gridStatus.GridView;

        return gridView.GetSelectedRows()
            .Select(handle => gridView.GetRow(handle))
            .Where(row => !(row is NotLoadedObject))
            .Select(row => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row)?.OriginalRow as PatientRequisitionHistoryGridDTO)
            .ToList();
    }

    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
        // Both the designer components and the grid controller built in InitializeTab are released
        // only on explicit disposal.
        if (disposing)
        {
            components?.Dispose();
            _gridControl?.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The panel fills the control and starts with IsReady false, no entity selected, and only the
    /// report item visible among the export, print and report items.
    /// </summary>
    private void InitializeComponent()
    {
        _gridStatus = new GridExportPanel();
        SuspendLayout();
        _gridStatus.BeforeColumnHeaderMouseClick = null;
        _gridStatus.BeforeResetOrderMouseClick = null;
        _gridStatus.FirstTextBox = null;
        _gridStatus.SecondTextBox = null;
        _gridStatus.DefaultSortingDirection = SortingDirection.Ascending;
        _gridStatus.Dock = DockStyle.Fill;
        _gridStatus.FilterPanelEnabled = true;
        _gridStatus.SelectedEntityId = null;
        _gridStatus.EntityStatusSelection = EntityStatus.Active;
        _gridStatus.GridStatus = null;
        _gridStatus.SelectionLocked = false;
        _gridStatus.IsReady = false;
        _gridStatus.Location = new Point(0, 0);
        _gridStatus.Margin = new Padding(3, 4, 3, 4);
        _gridStatus.MultiSelect = false;
        _gridStatus.Name = ResourceStrings.GetString2(8803);
        _gridStatus.OtherReportParams = null;
        _gridStatus.ReportFormat = ReportFormat.Pdf;
        _gridStatus.ReportType = ReportTypeEnum.None;
        _gridStatus.ColumnLayout = SortOrder2.None;
        _gridStatus.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        _gridStatus.ShowRowIndicator = false;
        _gridStatus.ExportItemVisible = false;
        _gridStatus.PrintItemVisible = false;
        _gridStatus.Size = new Size(1005, 624);
        _gridStatus.TabIndex = 0;
        _gridStatus.ReportItemVisible = true;
        AutoScaleDimensions = new SizeF(7F, 16F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(_gridStatus);
        Name = ResourceStrings.GetString2(382394);
        Size = new Size(1005, 624);
        ResumeLayout(false);
    }

    #endregion
}
