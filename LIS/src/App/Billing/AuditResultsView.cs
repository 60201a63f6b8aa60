/*
 * Shows an audit trail of result entries in a filterable grid and lets the user open the affected
 * orders for result entry, view recorded changes, or pick documents for the underlying order
 * tests. The filter-taking constructor stores its expression and calls InitializeBarItems, which
 * hands BindEditor to LoadEntities. BindEditor ties the action-type, date-range, employee and test
 * filter controls to entry fields and registers ConfigureGrid. ConfigureGrid applies the stored
 * filter and the test-type filter, defines the columns and adds toolbar items wired to the click
 * handlers. InitializeData sets up the test selector whose checked ids feed the TestId filter.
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

using LIS.Express.Core.BarItems;
using LIS.Express.Helpers;
using LIS.Express.ViewModels.Audit.Results;
using LIS.Properties;
using LIS.Utils.DateTimes;

using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class AuditResultsView : AuditTrailForm
    {
        /// <summary>
        /// Caller-supplied restriction on the audit source. ConfigureGrid applies it alongside
        /// CreateAuditTestTypeFilter. Only the parameterized constructor assigns it.
        /// </summary>
        private readonly Expression<Func<ResultAuditEntryDTO, bool>> auditFilter;
        protected const string EntityDocumentsBarItemName = "barItemEntityDocuments";
        private IContainer components;

        public AuditResultsView()
        {
        }

        /// <summary>
        /// Only this constructor stores a filter and runs InitializeBarItems, so grid loading and
        /// toolbar setup happen only on this path.
        /// </summary>
        public AuditResultsView(Expression<Func<ResultAuditEntryDTO, bool>> filter)
        {
            auditFilter = filter;
            InitializeBarItems();
        }

        public override string Text
        {
            get
            {
                return ResourceStrings.GetString2(217639);
            }
        }

        /// <summary>
        /// Builds one display line by alternating fixed resource separators with entry values:
        /// timestamp, user name, order code, last name, first name. The stored DateTime is
        /// converted to local time before formatting. ConfigureGrid passes this method as the
        /// formatter of the Entry column.
        /// </summary>
        private string FormatEntry(ResultAuditEntryGrid entry)
        {
            return string.Concat(new string[]
            {
                ResourceStrings.GetString2(186168),
                entry.DateTime.ToLocalTime().ToString(ResourceStrings.GetString2(13978)),
                ResourceStrings.GetString2(186189),
                entry.UserName,
                ResourceStrings.GetString2(217682),
                entry.OrderCode,
                ResourceStrings.GetString2(161716),
                entry.LastName,
                ResourceStrings.GetString2(6584),
                entry.FirstName
            });
        }

        /// <summary>
        /// Registers BindEditor with LoadEntities and subscribes to selection changes. It then sets
        /// the visibility of the toolbar item whose name matches the remove item added in
        /// ConfigureGrid. That visibility depends only on UserAuthenticator.IsAnonymousUser.
        /// </summary>
        protected virtual void InitializeBarItems()
        {
            LoadEntities<ResultAuditEntryDTO, ResultAuditEntryDetails, ResultAuditEntryGrid>(BindEditor, null, false, true);
            grid.SelectionChanged += OnGridSelectionChanged;
            GridExportPanel panel = grid;
            BarItemVisibility visibility;
            if (!UserAuthenticator.IsAnonymousUser)
            {
                visibility = BarItemVisibility.Never;
            }
            else
            {
                visibility = BarItemVisibility.Always;
            }
            panel.ApplyBarItemVisibility(visibility,
            new string[] { ResourceStrings.GetString2(159656) });
        }

        /// <summary>
        /// Gathers order ids from two sources: data rows under any selected group rows, and the
        /// selected data rows from GetSelectedEntities. For example, a group holding orders 5 and 7
        /// plus a selected row for order 5 gives [5, 7, 5], which Distinct reduces to [5, 7]. If no
        /// ids are found, nothing opens.
        /// </summary>
        protected override async void OnEditClick(object sender, ItemClickEventArgs e)
        {
            List<int> orderIds = new List<int>();
            foreach (int rowHandle in grid.SelectedRowHandles.ToList())
            {
                if (grid.GridView.IsGroupRow(rowHandle))
                {
                    ArrayList rows = new ArrayList();
                    grid.CollectGroupDataRows(grid.GridView, rowHandle, rows);
                    foreach (object row in rows)
                    {
                        // Rows collected from a group can arrive wrapped in a thread-safe proxy.
                        // The grid entry sits in OriginalRow, and any object that is not such a
                        // proxy is skipped.
                        ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy = row as ReadonlyThreadSafeProxyForObjectFromAnotherThread;
                        if (proxy != null)
                        {
                            ResultAuditEntryGrid entry = proxy.OriginalRow as ResultAuditEntryGrid;
                            if (entry != null)
                            {
                                orderIds.Add(entry.OrderId);
                            }
                        }
                    }
                }
            }
            orderIds.AddRange(grid.GetSelectedEntities<ResultAuditEntryGrid>().Select(x => x.OrderId).ToList());
            if (!orderIds.Any())
            {
                return;
            }
            orderIds = orderIds.Distinct().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397592), false, false, ParentFormState.Locked);
            var createTask = ResultEntryForm.CreateAsync(orderIds, null, null, SelectionOptions.Active);
            // The first await sits in a try only so the splash is closed before the exception is
            // rethrown; otherwise the parent form would stay locked behind it.
            try
            {
                await createTask;
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
            // Awaiting the already-finished task again just yields the form. The using block
            // disposes the form once the modal dialog returns.
            using (ResultEntryForm form = await createTask)
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                grid.ShowReportPreview();
            }
        }

        /// <summary>
        /// Needs at least one selected data row; otherwise it shows the no-row alert. Cast throws
        /// if GetAuditEntries yields anything other than ResultAuditEntryGrid. Order test ids are
        /// deduplicated because several audit entries can refer to the same order test.
        /// </summary>
        protected async void OnSelectDocumentsClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                return;
            }
            List<ResultAuditEntryGrid> entries = GetAuditEntries().Cast<ResultAuditEntryGrid>().ToList();
            if (!entries.Any())
            {
                return;
            }
            List<int> orderTestIds = entries.Select(x => x.M2MOrderTestId).Distinct().ToList();
            if (!orderTestIds.Any())
            {
                return;
            }
            await ExpressDocumentHelper.SelectResultDocuments(orderTestIds, this);
        }

        /// <summary>
        /// Does nothing until the grid view exists, and in that case base.UpdateButtonStates is not
        /// reached either. Both calls pass the same condition: true only when some handle is
        /// selected and at least one selected row is a data row. The name strings match the edit
        /// item and the select-documents item added in ConfigureGrid.
        /// </summary>
        protected override void UpdateButtonStates()
        {
            if (!grid.HasGridView)
            {
                return;
            }
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Any() && grid.HasSelectedRows2(false),
            new string[] { ResourceStrings.GetString2(160530) });
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Any() && grid.HasSelectedRows2(false),
            new string[] { ResourceStrings.GetString2(186231) });
            base.UpdateButtonStates();
        }

        /// <summary>
        /// Binds the test selector to a query shaped by ConfigureTestQuery and shows Code and Name
        /// columns. The selector's CheckedIds become the TestId filter in BindEditor.
        /// </summary>
        protected override void InitializeData()
        {
            RelationSelector selector = caseSelector.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(),
            ResourceStrings.GetString2(18281),
            ConfigureTestQuery);
            selector.InitializeData<TestWithoutRelationsDTO, TestSummary>(binder => binder
                .AddColumn<string>(x => x.Code, null, null, null, null)
                .AddColumn<string>(x => x.Name, null, null, null, null));
            caseSelector.ToggleCustomization();
            caseSelector.CheckText = ResourceStrings.GetString2(18281);
            caseSelector.Enabled = true;
            caseSelector.WarningVisible = false;
            caseSelector.CheckPanelVisible = false;
        }

        /// <summary>
        /// Uses the same splash and double-await pattern as OnEditClick. Audit ids are deduplicated
        /// before loading, and the grid's ShowReportPreview runs only when the editor reports
        /// Updated.
        /// </summary>
        protected override async void OnViewChangesClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                return;
            }
            List<int> auditIds = GetSelectedAuditIds();
            if (!auditIds.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);
            var loadTask = ChangeEntryEditor<ResultChangeEntryDTO>.LoadEntriesAsync(auditIds.Distinct());
            try
            {
                await loadTask;
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
            using (ChangeEntryEditor<ResultChangeEntryDTO> editor = await loadTask)
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(editor, this);
                if (editor.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        /// <summary>
        /// Keeps tests whose Type has the numeric value 1 or 2. The method is virtual so a subclass
        /// can widen or narrow the set offered by the test selector.
        /// </summary>
        protected virtual Expression<Func<TestWithoutRelationsDTO, bool>> CreateTestWithoutRelationsFilter()
        {
            return x => (int)x.Type == 1 || (int)x.Type == 2;
        }

        /// <summary>
        /// Uses the same two numeric values as CreateTestWithoutRelationsFilter, but on the audit
        /// entry's TestType. ConfigureGrid applies it as a source filter.
        /// </summary>
        protected virtual Expression<Func<ResultAuditEntryDTO, bool>> CreateAuditTestTypeFilter()
        {
            return x => (int)x.TestType == 1 || (int)x.TestType == 2;
        }

        /// <summary>
        /// Disposes the components container and EmployeeService only on explicit disposal, then
        /// lets the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                ((IDisposable)EmployeeService)?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each binding maps one filter control to one entry field. The action-type binding turns
        /// the combo's checked values into ActionType values. The test binding reads the selector's
        /// checked ids. AddGridLoaded hands grid setup to ConfigureGrid.
        /// </summary>
        private void BindEditor(EntityEditor2<ResultAuditEntryDTO, ResultAuditEntryDetails, ResultAuditEntryGrid> editor)
        {
            editor
                .BindEach<ActionType, CheckedComboBoxEdit>(x => x.Type, actionTypeCombo,
                    combo => combo.Properties.Items.GetCheckedValues().ConvertAll(value => (ActionType)value))
                .BindRange<DateTime, DateTimeSelector>(x => x.DateTime, dateRangeFilter.StartEditor, dateRangeFilter.EndEditor,
                    dateSelector =>
                    {
                        // An empty date editor maps to DateTimeSqlRange.MinValue, so that end of
                        // the range still carries a concrete value. A chosen date is converted to
                        // UTC to match the stored times, which the grid converts back to local
                        // time for display. For example, 09:00 local at UTC+2 becomes 07:00 UTC.
                        DateTime? value = dateSelector.Value;
                        if (!value.HasValue)
                        {
                            return DateTimeSqlRange.MinValue;
                        }
                        return value.GetValueOrDefault().ToUniversalTime();
                    },
                    "", "")
                .BindControl<string, SearchLookUpControl>(x => x.UserName, employeeLookup,
                    lookup =>
                    {
                        // If no employee is selected, or the current object is not an EmployeeDto,
                        // the user-name filter value becomes an empty string.
                        EmployeeDto employee = lookup.CurrentDataObject as EmployeeDto;
                        if (employee == null)
                        {
                            return string.Empty;
                        }
                        return employee.Username;
                    },
                    null)
                .BindEach<int, RelationSelector>(x => x.TestId, caseSelector, relationSelector => relationSelector.CheckedIds)
                .AddGridLoaded(ConfigureGrid);
        }

        /// <summary>
        /// Applies auditFilter and the test-type filter to the source before any column is defined.
        /// The Entry column is sorted descending and formatted by FormatEntry, and the DateTime
        /// column shows local time. The bar item names set here are the strings that
        /// UpdateButtonStates and InitializeBarItems look up, so renaming one requires changing
        /// both places.
        /// </summary>
        private void ConfigureGrid(EntityGridController<ResultAuditEntryDTO, ResultAuditEntryGrid> controller)
        {
            controller
                .WithSourceFilter(auditFilter)
                .WithSourceFilter(CreateAuditTestTypeFilter())
                .AddColumn<string>(x => x.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending),
                    null, null, FormatEntry, false, Priority2.None, null, false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<ResultAuditEntryGrid, string>(x => x.Entry), 0)
                .AddColumn<DateTime>(x => x.DateTime, column => column.WithCaption(ResourceStrings.GetString2(395433)),
                    null, date => date.ToLocalTime().ToString(ResourceStrings.GetString2(393068)), null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.UserName, column => column.WithCaption(ResourceStrings.GetString2(160123)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<ActionType>(x => x.Type, column => column.WithCaption(ResourceStrings.GetString2(173193)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.OrderCode, column => column.WithCaption(ResourceStrings.GetString2(6824)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.TestName, column => column.WithCaption(ResourceStrings.GetString2(6776)),
                    null, null, null, false, Priority2.None, null, false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<ResultAuditEntryGrid, string>(x => x.TestName), 1)
                .AddColumn<string>(x => x.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<DateTime?>(x => x.BirthDate, column => column.WithCaption(ResourceStrings.GetString2(106938)),
                    null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(160530),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = new ItemClickEventHandler(OnEditClick)
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159720),
                    Caption = ResourceStrings.GetString2(159895),
                    Image = Resources.info_icon_16,
                    ClickEvent = new ItemClickEventHandler(OnViewChangesClick)
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(162518),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem
                        {
                            // Within this submenu, BeginGroup puts a separator before the first
                            // and the third child items.
                            Name = ResourceStrings.GetString2(160034),
                            Caption = ResourceStrings.GetString2(16329),
                            ClickEvent = new ItemClickEventHandler(OnManageDocumentsClick),
                            BeginGroup = true
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(160009),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = Resources.Cases,
                            ClickEvent = new ItemClickEventHandler(OnManageCasesClick)
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(186231),
                            Caption = ResourceStrings.GetString2(217711),
                            ClickEvent = new ItemClickEventHandler(OnSelectDocumentsClick),
                            BeginGroup = true
                        }
                    }
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159656),
                    Caption = ResourceStrings.GetString2(186428),
                    Image = Resources.@remove,
                    ClickEvent = new ItemClickEventHandler(OnRemoveClick)
                });
        }

        /// <summary>
        /// Restricts the test list with the virtual CreateTestWithoutRelationsFilter. It also adds
        /// primary and secondary descending orderings, both built from the columns defined in
        /// AddTestColumns.
        /// </summary>
        private void ConfigureTestQuery(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
        {
            query
                .OrderBy(AddTestColumns, ColumnSortOrder.Descending)
                .WhereMatches(CreateTestWithoutRelationsFilter())
                .ThenOrderBy(AddTestColumns, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Defines the Code, Name and StatusFormatted columns. Only the status column gets a
        /// resource caption and a best-fit width.
        /// </summary>
        private static void AddTestColumns(GridColumnConfigurator<TestSummary> configurator)
        {
            configurator
                .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                    null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
        }
    }
}
