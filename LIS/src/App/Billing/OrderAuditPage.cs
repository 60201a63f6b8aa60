/*
 * Shows order audit trail entries in a filterable grid and lets the user act on the selected
 * entries: open the order, view the recorded changes, or open documents and pick cases for the
 * orders involved. InitializeComponent calls LoadEntities with InitDefaultOverrides, which binds
 * the filter controls to entry fields and registers InitGridColumns to add the columns, the
 * optional source filter and the bar items once the grid loads. Most click handlers first check
 * that rows are selected, then collect distinct order, patient or audit ids and show a splash
 * while they load. The edit and view-changes handlers call grid.ShowReportPreview when the opened
 * editor reports Updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.Helpers;
using LIS.Express.ViewModels.Audit.Orders;
using LIS.Properties;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Each bar item added in InitGridColumns is wired to one of the handlers below, and the item
    /// names passed to ApplyColumnFilter and ApplyBarItemVisibility reuse those same resource ids.
    /// </summary>
    internal class OrderAuditPage : AuditTrailForm
    {
        /// <summary>
        /// Optional predicate passed to the grid controller through WithSourceFilter; it stays null
        /// when the page is built without one.
        /// </summary>
        private readonly Expression<Func<OrderAuditEntryDTO, bool>> _customFilter;

        protected const string DocumentsBarItemName = "barItemEntityDocuments";
        protected const string CasesBarItemName = "barItemEntityCases";

        private IContainer components;

        public OrderAuditPage(Expression<Func<OrderAuditEntryDTO, bool>> customFilter = null)
        {
            // Assigned before InitializeComponent, so the filter is already set by the time
            // InitGridColumns reads it.
            _customFilter = customFilter;
            InitializeComponent();
        }

        public override string Text => Labels.AuditForm_AuditTitle;

        /// <summary>
        /// Builds the Entry column text from date, user, order code and "last first" name. The UTC
        /// timestamp is converted to local time first, matching the DateTime column.
        /// </summary>
        private string GetEntryDisplay(OrderAuditEntryGrid row)
            => $"{Labels.Date}: " + row.DateTime.ToLocalTime().ToString(ResourceStrings.GetString2(13978)) + $"{Labels.User}: " + row.UserName + $" {Labels.Order}: " + row.OrderCode + $" {Labels.Lastname}: " + row.LastName + " " + row.FirstName;

        /// <summary>
        /// Loads the audit entities with InitDefaultOverrides as the editor setup. The item passed
        /// to ApplyBarItemVisibility has the same name as the remove bar item, so that item is
        /// visible only for an anonymous user and hidden for everyone else.
        /// </summary>
        private void InitializeComponent()
        {
            this.LoadEntities<OrderAuditEntryDTO, OrderAuditEntryDetails, OrderAuditEntryGrid>(InitDefaultOverrides, null, false, true);
            grid.SelectionChanged += OnGridSelectionChanged;
            grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
                new[] { ResourceStrings.GetString2(159656) });
        }

        /// <summary>
        /// Finds one order id from the selection, opens that order in the requisition form, and
        /// calls ShowReportPreview when the form reports a change.
        /// </summary>
        protected override async void OnEditClick(object sender, ItemClickEventArgs e)
        {
            // Zero means no order was found, and the method returns before any form is shown.
            var orderId = 0;
            // Only the first selected handle is used, so a multi-row selection still opens a
            // single order.
            int rowHandle = grid.SelectedRowHandles.FirstOrDefault();
            // For a group row, the order comes from its first child data row. Grouping by order
            // code would therefore open that group's order.
            if (grid.GridView.IsGroupRow(rowHandle))
            {
                ArrayList childRows = new ArrayList();
                grid.CollectGroupDataRows(grid.GridView, rowHandle, childRows);
                if (childRows.Count > 0)
                {
                    // Child rows arrive wrapped in DevExpress's thread-safe proxy, so the wrapped
                    // OriginalRow has to be unwrapped to reach the OrderAuditEntryGrid.
                    if (childRows[0] is ReadonlyThreadSafeProxyForObjectFromAnotherThread childRow &&
                        childRow.OriginalRow is OrderAuditEntryGrid originalRow)
                    {
                        orderId = originalRow.OrderId;
                    }
                }
            }
            else
            {
                // If the selected data rows share an order, Distinct collapses them to one id. If
                // they span several orders, only the first is kept. An empty selection yields 0.
                orderId = grid.GetSelectedEntities<OrderAuditEntryGrid>().Select(row => row.OrderId).Distinct().FirstOrDefault();
            }
            if (orderId == 0)
                return;
            // The splash covers only the construction of the form and is closed before ShowOrder
            // is awaited.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397621), false, false, ParentFormState.Unlocked);
            using OrderRequisitionForm2 orderRequisitionForm = new OrderRequisitionForm2();
            SplashHelper.CloseSplash(true);
            await orderRequisitionForm.ShowOrder(this, OrderEditSource.Default, orderId, true);
            // Updated is read after ShowOrder completes, so it reflects what the user did in the
            // form.
            if (orderRequisitionForm.Updated)
            {
                grid.ShowReportPreview();
            }
        }

        /// <summary>
        /// Picks cases for every distinct order behind the selected audit entries. Unlike the edit
        /// handler, this one uses all selected rows.
        /// </summary>
        protected async void PickCasesClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }
            // A selection that yields no entries ends the method quietly, without the alert shown
            // above.
            var selectedRows = GetAuditEntries().Cast<OrderAuditEntryGrid>().ToList();
            if (!selectedRows.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Orders are de-duplicated because several audit entries usually belong to the same
            // order.
            // The splash stays open for the whole await and is closed even if SelectOrderCases
            // throws.
            try
            {
                await CaseHelper.SelectOrderCases(this, selectedRows.Select(row => row.OrderId).Distinct().ToArray());
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Opens the documents of all distinct orders in the selection, also passing the distinct
        /// patient ids. For example, entries for orders 4, 4 and 9 of patient 2 give orders [4, 9]
        /// and patients [2].
        /// </summary>
        protected void ShowDocumentsClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }
            List<OrderAuditEntryGrid> selectedRows = GetAuditEntries().Cast<OrderAuditEntryGrid>().ToList();
            if (!selectedRows.Any())
                return;
            // The order and patient lists are built separately, so they are not aligned pairs: two
            // orders of one patient give two order ids but only one patient id.
            List<int> selectedOrderIds = selectedRows
                .Select(row => row.OrderId)
                .Distinct()
                .ToList();

            List<int> selectedPatientIds = selectedRows
                .Select(row => row.PatientId)
                .Distinct()
                .ToList();
            if (!selectedOrderIds.Any())
                return;
            ExpressDocumentHelper.SelectOrdersDocuments(selectedOrderIds, this, selectedPatientIds);
        }

        /// <summary>
        /// Loads the change entries for the selected audit ids into ChangeEntryEditor, shows it
        /// modally, and calls ShowReportPreview if the user changed anything.
        /// </summary>
        protected override async void OnViewChangesClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }
            List<int> selectedAuditIds = GetSelectedAuditIds();
            if (!selectedAuditIds.Any())
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Unlocked);
            // Duplicate audit ids are removed before loading, so each audit record is requested
            // once.
            var loadTask = ChangeEntryEditor<OrderChangeEntryDTO>.LoadEntriesAsync(selectedAuditIds.Distinct());
            // The task is awaited inside try so that a load failure closes the splash before the
            // exception is rethrown. Without this, the splash would stay open.
            try
            {
                await loadTask;
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
            // The task has already completed by this point, so this await just returns the editor.
            // The using declaration disposes the editor after the dialog closes.
            using var changeEntryEditor = await loadTask;
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(changeEntryEditor, this);
            if (changeEntryEditor.Updated)
            {
                grid.ShowReportPreview();
            }
        }

        /// <summary>
        /// Refreshes the selection-dependent items, then lets the base class update its own
        /// buttons.
        /// </summary>
        protected override void UpdateButtonStates()
        {
            // Returning before the grid view exists also skips base.UpdateButtonStates.
            if (!grid.HasGridView)
                return;
            // The edit item's state depends on exactly one selected handle; selecting two rows
            // turns the condition false.
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Count() == 1 && grid.HasSelectedRows2(false),
                new[] { ResourceStrings.GetString2(160530) });
            // The show-documents and pick-cases items only need at least one selected row.
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Any() && grid.HasSelectedRows2(false),
                new[] { ResourceStrings.GetString2(186231), ResourceStrings.GetString2(186276) });
            base.UpdateButtonStates();
        }

        /// <summary>
        /// Sets up the patient selector that feeds the PatientId filter in InitDefaultOverrides.
        /// </summary>
        protected override void InitializeData()
        {
            // The loader starts with an empty id set. SortPatientsByCode configures its query and
            // SortPatientList configures the selector's own columns.
            caseSelector.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), SortPatientsByCode)
                .InitializeData<PatientDTO, PatientModel2>(SortPatientList);
            caseSelector.ToggleCustomization();
            caseSelector.CheckPanelVisible = false;
            caseSelector.WarningVisible = false;
        }

        /// <summary>
        /// Standard dispose pattern: managed members are released only when disposing is true, and
        /// the base class is always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // EmployeeService is disposed only if it implements IDisposable; otherwise the
                // cast yields null and nothing happens.
                components?.Dispose();
                (EmployeeService as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps each filter control to an entry field. Action types come from the checked combo
        /// values, the date range from the start and end editors, and the user from the employee
        /// lookup. Patient ids come from the case selector's checked ids.
        /// </summary>
        private void InitDefaultOverrides(EntityEditor2<OrderAuditEntryDTO, OrderAuditEntryDetails, OrderAuditEntryGrid> editor)
        {
            // Dates are converted to UTC to match the stored timestamps. An empty editor falls
            // back to DateTimeSqlRange.MinValue, and an empty lookup yields an empty user name.
            editor.BindEach<ActionType, CheckedComboBoxEdit>(uc => uc.Type, actionTypeCombo, items => items.Properties.Items.GetCheckedValues().ConvertAll(e => (ActionType)e))
                .BindRange<DateTime, DateTimeSelector>(uc => uc.DateTime, dateRangeFilter.StartEditor, dateRangeFilter.EndEditor,
                    selector => selector.Value?.ToUniversalTime() ?? DateTimeSqlRange.MinValue, "", "")
                .BindControl<string, SearchLookUpControl>(uc => uc.UserName, employeeLookup,
                    lookup => lookup.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty, null)
                .BindEach<int, RelationSelector>(uc => uc.PatientId, caseSelector, selector => selector.CheckedIds)
                .AddGridLoaded(InitGridColumns);
        }

        /// <summary>
        /// Runs once the grid has loaded. It applies the optional source filter, adds the columns
        /// and builds the toolbar.
        /// </summary>
        private void InitGridColumns(EntityGridController<OrderAuditEntryDTO, OrderAuditEntryGrid> controller)
        {
            // The Entry column uses GetEntryDisplay and is sorted descending. Its path is also
            // passed to SetGridStatus. The remaining columns show the raw fields, with DateTime
            // converted to local time.
            controller.WithSourceFilter(_customFilter)
                .AddColumn(row => row.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending), null, null, GetEntryDisplay)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<OrderAuditEntryGrid, string>(row => row.Entry), 0)
                .AddColumn(row => row.DateTime, column => column.WithCaption(Labels.OrderAuditForm_GridColumnDateTimeCaption), null,
                    date => date.ToLocalTime().ToString(ResourceStrings.GetString2(393068)))
                .AddColumn(row => row.UserName, column => column.WithCaption(Labels.OrderAuditForm_GridColumnUserNameCaption))
                .AddColumn(row => row.Type, column => column.WithCaption(Labels.OrderAuditForm_GridColumnTypeCaption))
                .AddColumn(row => row.OrderCode, column => column.WithCaption(Labels.OrderCode))
                .AddColumn(row => row.LastName, column => column.WithCaption(Labels.Lastname))
                .AddColumn(row => row.FirstName, column => column.WithCaption(Labels.Firstname))
                .AddColumn(row => row.BirthDate, column => column.WithDisplayFormat(ResourceStrings.GetString2(13978)))
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(160530),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = OnEditClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159720),
                    Caption = ResourceStrings.GetString2(159895),
                    Image = Resources.info_icon_16,
                    ClickEvent = OnViewChangesClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(162518),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(160034),
                            Caption = ResourceStrings.GetString2(16329),
                            ClickEvent = OnManageDocumentsClick,
                            BeginGroup = true
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(160009),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = Resources.Cases,
                            ClickEvent = OnManageCasesClick
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(186231),
                            Caption = ResourceStrings.GetString2(280604),
                            ClickEvent = ShowDocumentsClick,
                            BeginGroup = true
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(186276),
                            Caption = ResourceStrings.GetString2(280635),
                            ClickEvent = PickCasesClick
                        }
                    }
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159656),
                    Caption = ResourceStrings.GetString2(186428),
                    Image = Resources.remove,
                    ClickEvent = OnRemoveClick
                });
        }

        /// <summary>
        /// Sorts the patient query descending by the columns from SortPatientsByName, then
        /// descending by those from FilterPatientsByCode.
        /// </summary>
        private static void SortPatientsByCode(IDtoQuery<PatientDTO, PatientModel2> query)
        {
            query.OrderBy(SortPatientsByName, ColumnSortOrder.Descending)
                .ThenOrderBy(FilterPatientsByCode, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds editable code, name, birth date and status columns to the query's column
        /// configuration.
        /// </summary>
        private static void SortPatientsByName(GridColumnConfigurator<PatientModel2> columns)
        {
            columns.AddEditableColumn(patient => patient.Code, column => column.WithCaption(Labels.OrderCode))
                .AddEditableColumn(patient => patient.LastName, column => column.WithCaption(Labels.Lastname))
                .AddEditableColumn(patient => patient.FirstName, column => column.WithCaption(Labels.Firstname))
                .AddEditableColumn(patient => patient.DateOfBirth, column => column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)))
                .AddEditableColumn(patient => patient.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)));
        }

        /// <summary>
        /// Adds the same five editable columns, in the same order, as SortPatientsByName.
        /// </summary>
        private static void FilterPatientsByCode(GridColumnConfigurator<PatientModel2> columns)
        {
            columns.AddEditableColumn(patient => patient.Code, column => column.WithCaption(Labels.OrderCode))
                .AddEditableColumn(patient => patient.LastName, column => column.WithCaption(Labels.Lastname))
                .AddEditableColumn(patient => patient.FirstName, column => column.WithCaption(Labels.Firstname))
                .AddEditableColumn(patient => patient.DateOfBirth, column => column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)))
                .AddEditableColumn(patient => patient.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)));
        }

        /// <summary>
        /// Adds a code column and a name column to the patient selector's binder.
        /// </summary>
        private static void SortPatientList(GridBinder<PatientDTO, PatientModel2> binder)
        {
            binder.AddColumn(patient => patient.Code, column => column.WithCaption(Labels.OrderCode))
                .AddColumn(patient => patient.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)));
        }
    }
}
