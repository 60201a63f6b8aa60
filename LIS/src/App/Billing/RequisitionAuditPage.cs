/*
 * Lists requisition audit entries in a grid with filter controls and lets the user open, inspect
 * or follow up on selected entries. InitializeComponent calls LoadEntities with ConfigureEditor,
 * which binds the filter controls and registers ConfigureGrid to run once the grid is loaded.
 * ConfigureGrid applies the optional predicate stored by the constructor, defines the columns and
 * adds the toolbar items. The click handlers read the selected rows and reduce them to distinct
 * requisition or audit ids. The edit and view-changes handlers show a splash while loading and
 * call grid.ShowReportPreview when the opened form reports Updated.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Helpers;
using LIS.Express.ViewModels.Audit.Requisitions;
using LIS.Properties;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class RequisitionAuditPage : AuditTrailForm
    {
        /// <summary>
        /// Optional predicate on audit entries, null when the page shows every entry. It is
        /// assigned before InitializeComponent, so it is already set whenever ConfigureGrid passes
        /// it to WithSourceFilter.
        /// </summary>
        private readonly Expression<Func<RequisitionAuditEntryDTO, bool>> _actionFilter;
        /// <summary>
        /// Names of the show-documents and show-cases child items. UpdateButtonStates finds the
        /// items by these same names, so both places must stay in step.
        /// </summary>
        protected const string BarItemEntityDocumentsName = "barItemEntityDocuments";
        protected const string BarItemEntityCasesName = "barItemEntityCases";
        /// <summary>
        /// Item names are read from resources once per page. Each string serves both as the Name
        /// given in ConfigureGrid and as the key passed to ApplyColumnFilter in UpdateButtonStates.
        /// </summary>
        private readonly string barItemRequisitionEdit = ResourceStrings.GetString2(160530);
        private readonly string barItemRequisitionInfo = ResourceStrings.GetString2(159720);
        private readonly string barItemEntityAction = ResourceStrings.GetString2(162518);

        #region Constructors

        public RequisitionAuditPage(Expression<Func<RequisitionAuditEntryDTO, bool>> actionFilter = null)
        {
            _actionFilter = actionFilter;
            InitializeComponent();
        }

        /// <summary>
        /// Shows only the audit entries of the given requisitions.
        /// </summary>
        public RequisitionAuditPage(List<int> requisitionIds) : this(entry => requisitionIds.Contains(entry.RequisitionId))
        {
        }

        #endregion

        #region Overrides

        public override string Text => Resources.AuditDetailsRequisitionTitleFrm;

        /// <summary>
        /// Builds the one-line summary shown in the Entry column. The fields are local time, user
        /// name, requisition code, last name and first name. For example, user1 editing requisition
        /// R100 of Doe, John gives "&lt;local time&gt; - user1 - R100 | Doe, John". The time uses
        /// the same resource format string as the DateTime column.
        /// </summary>
        private string DetailsText(RequisitionAuditEntryGrid entry)
        {
            return $@"{entry.DateTime.ToLocalTime().ToString(ResourceStrings.GetString2(13978))} - {entry.UserName} - {entry.RequisitionCode} | {entry.LastName}, {entry.FirstName}";
        }

        /// <summary>
        /// Each binding links an entry property to a filter control. BindEach matches any of the
        /// checked action types or checked case ids. BindRange reads the start and end editors
        /// converted to UTC, and an empty editor falls back to DateTimeSqlRange.MinValue. The
        /// employee lookup filters by username only when its current object is an EmployeeDto;
        /// otherwise it yields an empty string. Grid setup is deferred through AddGridLoaded.
        /// </summary>
        private void ConfigureEditor(EntityEditor2<RequisitionAuditEntryDTO, RequisitionAuditEntryDetails, RequisitionAuditEntryGrid> editor)
        {
            editor
                .BindEach(o => o.Type, actionTypeCombo, combo => combo.Properties.Items.GetCheckedValues().ConvertAll(x => (ActionType)x))
                .BindRange(o => o.DateTime, dateRangeFilter.StartEditor, dateRangeFilter.EndEditor, selector => selector.Value?.ToUniversalTime() ?? DateTimeSqlRange.MinValue, "", "")
                .BindControl(o => o.UserName, employeeLookup, lookup => lookup.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty, null)
                .BindEach(o => o.PatientId, caseSelector, selector => selector.CheckedIds)
                .AddGridLoaded(ConfigureGrid);
        }

        /// <summary>
        /// The Entry column is sorted descending and serves as the grid status. The DateTime column
        /// is converted to local time before formatting. The Remove item added last is shown or
        /// hidden by InitializeComponent according to UserAuthenticator.IsAnonymousUser.
        /// </summary>
        private void ConfigureGrid(EntityGridController<RequisitionAuditEntryDTO, RequisitionAuditEntryGrid> controller)
        {
            controller
                .WithSourceFilter(_actionFilter)
                .AddColumn(o => o.Entry, c => c.WithSortOrder(ColumnSortOrder.Descending), null, null, DetailsText, false, Priority2.None, null, false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<RequisitionAuditEntryGrid, string>(o => o.Entry), 0)
                .AddColumn(o => o.DateTime, c => c.WithCaption(Resources.DateTimeLabel), null, dt => dt.ToLocalTime().ToString(ResourceStrings.GetString2(13978)), null, false, Priority2.None, null, false)
                .AddColumn(o => o.UserName, c => c.WithCaption(Resources.UsernameLabel), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.Type, c => c.WithCaption(Resources.TypeLabel), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.RequisitionCode, c => c.WithCaption(Resources.RequisitionCode), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.LastName, c => c.WithCaption(Resources.LastName), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.FirstName, c => c.WithCaption(Resources.FirstName), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.BirthDate, c => c.WithDisplayFormat(ResourceStrings.GetString2(13978)), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem() { Name = barItemRequisitionEdit, Caption = Resources.EditRecordToolTip, Image = Resources.edit_oclimg16, ClickEvent = OnEditClick })
                .AddBarItem(new LISBarItem() { Name = barItemRequisitionInfo, Caption = Resources.InfoLabelMessage, Image = Resources.info_icon_16, ClickEvent = OnViewChangesClick })
                .AddBarItem(new LISBarItem
                {
                    Name = barItemEntityAction,
                    Caption = Resources.AuditDetailsShowEntry_ButtonTitle,
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem
                        {
                            // BeginGroup on this item and on the show-documents item splits the
                            // submenu into two groups. The manage items come first, then the show
                            // items.
                            Name = "barItemManageDocuments",
                            Caption = "Documents",
                            ClickEvent = OnManageDocumentsClick,
                            BeginGroup = true
                        },
                        new LISBarItem
                        {
                            Name = "barItemManageCases",
                            Caption = "Cases",
                            ClickEvent = OnManageCasesClick
                        },
                        new LISBarItem
                        {
                            Name = BarItemEntityDocumentsName,
                            Caption = Resources.ShowDocuments,
                            ClickEvent = SelectDocumentsItemClick,
                            BeginGroup = true
                        },
                        new LISBarItem
                        {
                            Name = BarItemEntityCasesName,
                            Caption = Resources.ShowCases,
                            ClickEvent = SelectCasesAsync
                        }
                    }
                })
                .AddBarItem(new LISBarItem() { Name = "barItemRemove", Caption = "Remove", Image = Resources.remove, ClickEvent = OnRemoveClick });
        }

        /// <summary>
        /// Defines the patient columns and their captions. InitializeData passes it to both OrderBy
        /// and ThenOrderBy when it orders the case selector query descending.
        /// </summary>
        private static void ConfigurePatientColumns(GridColumnConfigurator<PatientModel2> columns)
        {
            columns
                .AddEditableColumn(p => p.Code, c => c.WithCaption(Resources.RequisitionCode), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.LastName, c => c.WithCaption(Resources.LastName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.FirstName, c => c.WithCaption(Resources.FirstName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.DateOfBirth, c => c.WithCaption(Resources.LabelBirthdate).WithDisplayFormat(ResourceStrings.GetString2(13978)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.StatusFormatted, c => c.WithCaption(Resources.StatusLabel).WithAllowFilter(false), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Warns and stops when no data row is selected. Otherwise the selected audit entries are
        /// reduced to distinct requisition ids and passed to ExpressDocumentHelper.
        /// </summary>
        protected void SelectDocumentsItemClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            var entries = GetAuditEntries().Cast<RequisitionAuditEntryGrid>().ToList();
            if (!entries.Any())
                return;

            // Several entries can share a requisition. For example, entries on requisitions 5, 5
            // and 8 give [5, 8], so each requisition is requested once.
            var idsToLoad = entries.Select(i => i.RequisitionId).Distinct().ToList();
            if (!idsToLoad.Any())
                return;

            ExpressDocumentHelper.SelectRequisitionDocuments(idsToLoad, this);
        }

        /// <summary>
        /// Event handlers must be async void. The splash is shown locking the parent and is closed
        /// in finally, so it goes away even when SelectRequisitionCases throws.
        /// </summary>
        protected async void SelectCasesAsync(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            var entries = GetAuditEntries().Cast<RequisitionAuditEntryGrid>().ToList();
            if (!entries.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, false, ParentFormState.Locked);
            try
            {
                await CaseHelper.SelectRequisitionCases(this, entries.Select(i => i.RequisitionId).Distinct().ToArray());
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Returns early while no grid view exists, because the selection cannot be read yet.
        /// </summary>
        protected override void UpdateButtonStates()
        {
            if (!grid.HasGridView)
                return;

            // The requisition edit item is enabled only when exactly one row handle is selected
            // and HasSelectedRows2 confirms it. For example, two selected rows disable it.
            grid.ApplyColumnFilter(
                grid.SelectedRowHandles.Count() == 1 && grid.HasSelectedRows2(false),
                new[] { barItemRequisitionEdit });

            // Showing documents or cases accepts one or more selected rows.
            grid.ApplyColumnFilter(
                grid.SelectedRowHandles.Any() && grid.HasSelectedRows2(false),
                new[] { BarItemEntityDocumentsName, BarItemEntityCasesName });

            base.UpdateButtonStates();
        }

        /// <summary>
        /// Binds the case selector to load patients, starting with no checked ids. The filter panel
        /// offers Code and Name. The selector is then set to hide its check panel and warning, and
        /// customization is toggled.
        /// </summary>
        protected override void InitializeData()
        {
            caseSelector
                .BindLoader<PatientDTO, PatientModel2, PatientForm>(
                    Enumerable.Empty<int>(),
                    Resources.PatientLabel,
                    query => query
                        .OrderBy(ConfigurePatientColumns, ColumnSortOrder.Descending)
                        .ThenOrderBy(ConfigurePatientColumns, ColumnSortOrder.Descending))
                .InitializeData<PatientDTO, PatientModel2>(filter => filter
                    .AddColumn(p => p.Code, c => c.WithCaption(Resources.RequisitionCode), null, null, null)
                    .AddColumn(p => p.Name, c => c.WithCaption("Name"), null, null, null));

            caseSelector.ToggleCustomization();
            caseSelector.CheckPanelVisible = false;
            caseSelector.WarningVisible = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Resolves a single requisition id from the first selected handle. A result of 0 means
        /// none could be found, and the handler then does nothing.
        /// </summary>
        protected override async void OnEditClick(object sender, ItemClickEventArgs e)
        {
            int requisitionId;
            var rowHandle = grid.SelectedRowHandles.FirstOrDefault();
            // A group row carries no entity of its own, so the data rows under it are collected
            // and the first one is used.
            if (grid.GridView.IsGroupRow(rowHandle))
            {
                var rows = new ArrayList();
                grid.CollectGroupDataRows(grid.GridView, rowHandle, rows);
                // Rows arrive wrapped in a read-only thread-safe proxy. The audit entry is reached
                // through OriginalRow, and any other shape of row gives 0.
                requisitionId = rows.Count > 0
                    && rows[0] is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy
                    && proxy.OriginalRow is RequisitionAuditEntryGrid entry
                        ? entry.RequisitionId
                        : 0;
            }
            else
            {
                requisitionId = grid.GetSelectedEntities<RequisitionAuditEntryGrid>().Select(i => i.RequisitionId).Distinct().FirstOrDefault();
            }

            if (requisitionId == 0)
                return;

            // The splash covers only the construction of the form and is closed before
            // OpenRequisitionAsync, so the requisition opens without it. The form is disposed when
            // the using block ends.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Loading...", false, false, ParentFormState.Locked);
            using (var frm = new ExpressOrderRequisitionForm())
            {
                SplashHelper.CloseSplash(true);
                await frm.OpenRequisitionAsync(requisitionId, true, this);
                if (frm.Updated)
                    grid.ShowReportPreview();
            }
        }

        /// <summary>
        /// Opens the change editor for the selected audit ids. It warns when no data row is
        /// selected and does nothing when no ids are found.
        /// </summary>
        protected override async void OnViewChangesClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            var ids = GetSelectedAuditIds();
            if (!ids.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Loading changes...", false, false, ParentFormState.Locked);
            // The load starts before the try block, and the task is awaited inside it only to
            // catch a failure. This closes the splash and rethrows the exception.
            var loadTask = ChangeEntryEditor<RequisitionChangeEntryDTO>.LoadEntriesAsync(ids.Distinct());
            try
            {
                await loadTask;
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
            // Awaiting the already completed task again yields the editor without a second load.
            // The using block disposes the editor after its tracked dialog closes, and the grid is
            // refreshed only when the editor reports Updated.
            using (var editor = await loadTask)
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(editor, this);
                if (editor.Updated)
                    grid.ShowReportPreview();
            }
        }

        #endregion
    }
}
