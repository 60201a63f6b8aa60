/*
 * Shows patient audit entries in a filterable grid and lets the user act on the patients behind
 * the selected rows. The constructor stores an optional source predicate and then sets up the
 * grid. LoadEntities receives ConfigureFilters, which binds the filter controls to entry
 * properties and registers ConfigureGrid to run when the grid loads. ConfigureGrid applies the
 * stored predicate, defines the columns and adds the toolbar items. InitializeData sets up the
 * patient selector that feeds the patient filter. The toolbar handlers collect patient or audit
 * ids from the selection, show a locked splash while work runs, then open a dialog or helper and
 * call grid.ShowReportPreview when the dialog reports an update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Helpers;
using LIS.Express.ViewModels.Audit.Patients;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using Resources = LIS.Properties.Resources;

namespace App.Billing
{
    /// <summary>
    /// Lists the patient audit entries with commands for the affected patients, documents and cases.
    /// </summary>
    internal class PatientAuditEntryView : AuditTrailForm
    {
        /// <summary>
        /// An ExpressionPredicate<PatientAuditEntryDTO> to use as a predicate in a Where clause on the query.
        /// </summary>
        private readonly Expression<Func<PatientAuditEntryDTO, bool>> myExpressionFromFilter;

        protected const string DocumentsItemName = "barItemEntityDocuments";
        protected const string CasesItemName = "barItemEntityCases";

        /// <summary>
        /// Designer component container, released in Dispose when disposing is true; the
        /// null-conditional call tolerates it being null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Construction & Destruction
        /// <summary>
        /// Creates an instance of the <see cref="PatientAuditEntryView"/>, optionally limited by a filter expression.
        /// </summary>
        public PatientAuditEntryView(Expression<Func<PatientAuditEntryDTO, bool>> expression = null)
        {
            // Must be assigned before the grid set-up below, because ConfigureGrid hands this
            // value unchanged to WithSourceFilter; it may be null when no expression is passed.
            this.myExpressionFromFilter = expression;
            // Grid set-up runs from the constructor, so the filters, columns and toolbar are
            // defined before the form is shown.
            tlistGridContainer_ToolbarUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                ((IDisposable)EmployeeService)?.Dispose();
            }
            // Managed members are released only on an explicit dispose, but the base class is
            // disposed in both cases.
            base.Dispose(disposing);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the name of the host title for the screen.
        /// </summary>
        public override string Text => ResourceStrings.GetString2(322200);
        #endregion

        #region Methods
        /// <summary>
        /// Builds the text of the Entry column by joining resource separator strings with the entry
        /// time, user name, last name and first name. The time is converted with ToLocalTime
        /// because entries hold UTC times, matching the ToUniversalTime conversion in the date
        /// filter. It is passed to AddColumn in ConfigureGrid as that column's formatter.
        /// </summary>
        private string FormatEntry(PatientAuditEntryGrid row)
        {
            return ResourceStrings.GetString2(186168)
                   + row.DateTime.ToLocalTime().ToString(ResourceStrings.GetString2(13978))
                   + ResourceStrings.GetString2(186189)
                   + row.UserName
                   + ResourceStrings.GetString2(161716)
                   + row.LastName
                   + ResourceStrings.GetString2(6584)
                   + row.FirstName;
        }
        #endregion

        #region Grid Set-up
        /// <summary>
        /// Defines our list grid.
        /// </summary>
        private void tlistGridContainer_ToolbarUpdate()
        {
            // Registers ConfigureFilters as the editor callback for the audit entry DTO, details
            // and grid row types; that callback in turn registers ConfigureGrid for when the grid
            // has loaded.
            this.LoadEntities<PatientAuditEntryDTO, PatientAuditEntryDetails, PatientAuditEntryGrid>(ConfigureFilters, null, false, true);
            // Subscribes the base handler to selection changes of the grid.
            grid.SelectionChanged += new GridExportPanel.SelectionChangedHandler(OnGridSelectionChanged);
            // The item whose name matches the remove button added in ConfigureGrid is set to
            // Always visible for anonymous users and Never visible for everyone else.
            grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never, new string[] { ResourceStrings.GetString2(159656) });
        }

        private void ConfigureFilters(EntityEditor2<PatientAuditEntryDTO, PatientAuditEntryDetails, PatientAuditEntryGrid> editor)
        {
            // Each binding maps a control to an entry property. The action type combo passes its
            // checked values, cast to ActionType. An empty date editor becomes
            // DateTimeSqlRange.MinValue, and any other date is converted to UTC. The employee
            // lookup yields the employee's Username, or an empty string when nothing or a
            // non-employee object is selected. The case selector's CheckedIds filter on PatientId.
            // ConfigureGrid runs once the grid has loaded.
            editor.BindEach(o => o.Type, actionTypeCombo, combo => combo.Properties.Items.GetCheckedValues().ConvertAll(value => (ActionType)value))
                  .BindRange(o => o.DateTime, dateRangeFilter.StartEditor, dateRangeFilter.EndEditor, selector => selector.Value?.ToUniversalTime() ?? DateTimeSqlRange.MinValue, "", "")
                  .BindControl(o => o.UserName, employeeLookup, lookup => lookup.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty, null)
                  .BindEach(o => o.PatientId, caseSelector, selector => selector.CheckedIds)
                  .AddGridLoaded(ConfigureGrid);
        }

        private void ConfigureGrid(EntityGridController<PatientAuditEntryDTO, PatientAuditEntryGrid> controller)
        {
            // Applies the constructor's predicate to the source, then adds columns. Entry is
            // sorted descending, displayed through FormatEntry and used as the grid status column
            // with 0 as its second argument. DateTime is shown in local time. The toolbar receives
            // edit and view-changes items, a parent item with four children for managing and
            // opening documents and cases, and the remove item whose visibility is set in
            // tlistGridContainer_ToolbarUpdate.
            controller.WithSourceFilter(myExpressionFromFilter)
                #region Entity Details
                .AddColumn(o => o.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending), null, null, FormatEntry, false, Priority2.None, null, false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<PatientAuditEntryGrid, string>(o => o.Entry), 0)
                .AddColumn(o => o.DateTime, column => column.WithCaption(ResourceStrings.GetString2(395433)), null, value => value.ToLocalTime().ToString(ResourceStrings.GetString2(393068)), null, false, Priority2.None, null, false)
                .AddColumn(o => o.UserName, column => column.WithCaption(ResourceStrings.GetString2(160123)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.Type, column => column.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.Code, column => column.WithCaption(ResourceStrings.GetString2(151914)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(o => o.BirthDate, column => column.WithDisplayFormat(ResourceStrings.GetString2(13978)), null, null, null, false, Priority2.None, null, false)
                #endregion
                #region Toolbar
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
                            // BeginGroup starts a new group in the submenu, so the manage pair and
                            // the open pair are shown as two separate groups.
                            Name = ResourceStrings.GetString2(160034),
                            Caption = ResourceStrings.GetString2(16329),
                            Image = Resources.Attachment,
                            ClickEvent = OnManageDocumentsClick,
                            BeginGroup = true,
                        },
                        new LISBarItem { Name = ResourceStrings.GetString2(160009), Caption = ResourceStrings.GetString2(15981), Image = Resources.Cases, ClickEvent = OnManageCasesClick },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(186231),
                            Caption = ResourceStrings.GetString2(322278),
                            Image = Resources.Attachment,
                            ClickEvent = OnOpenDocumentsClick,
                            BeginGroup = true,
                        },
                        new LISBarItem { Name = ResourceStrings.GetString2(186276), Caption = ResourceStrings.GetString2(322313), Image = Resources.Cases, ClickEvent = OnOpenCasesClick },
                    }
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159656),
                    Caption = ResourceStrings.GetString2(186428),
                    Image = Resources.@remove,
                    ClickEvent = OnRemoveClick
                });
                #endregion
        }

        /// <summary>
        /// Defines the code, last name, first name, date of birth and status columns.
        /// InitializeData passes it to OrderBy as the primary descending sort.
        /// </summary>
        private static void SortPatientCodes(GridColumnConfigurator<PatientModel2> columns)
        {
            columns.AddEditableColumn(o => o.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(o => o.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(o => o.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(o => o.DateOfBirth, column => column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(o => o.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Defines the same five columns as SortPatientCodes. InitializeData passes it to
        /// ThenOrderBy as the secondary descending sort.
        /// </summary>
        private static void SortPatientNames(GridColumnConfigurator<PatientModel2> columns)
        {
            columns.AddEditableColumn(o => o.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(o => o.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(o => o.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(o => o.DateOfBirth, column => column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(o => o.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Defines the code and name columns shown for patients in the case selector.
        /// </summary>
        private static void ConfigurePatientColumns(GridBinder<PatientDTO, PatientModel2> binder)
        {
            binder.AddColumn(o => o.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null)
                  .AddColumn(o => o.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null);
        }

        protected override void InitializeData()
        {
            // Binds the selector to load patients through PatientForm, starting with no checked
            // ids. Its CheckedIds later drive the PatientId filter bound in ConfigureFilters.
            caseSelector.BindLoader<PatientDTO, PatientModel2, PatientForm>(
                            Enumerable.Empty<int>(),
                            ResourceStrings.GetString2(18050),
                            query => query.OrderBy(SortPatientCodes, ColumnSortOrder.Descending)
                                          .ThenOrderBy(SortPatientNames, ColumnSortOrder.Descending))
                        .InitializeData<PatientDTO, PatientModel2>(ConfigurePatientColumns);
            // After binding, the selector's customization is toggled and its check panel and
            // warning are hidden.
            caseSelector.ToggleCustomization();
            caseSelector.CheckPanelVisible = false;
            caseSelector.WarningVisible = false;
        }
        #endregion

        #region Toolbar Button Event Handlers
        /// <summary>
        /// Collects the patient ids of the selection and opens PatientForm limited to those
        /// patients.
        /// </summary>
        protected override void OnEditClick(object sender, ItemClickEventArgs e)
        {
            List<int> list = new List<int>();

            foreach (int visibleHandleIndex in grid.SelectedRowHandles.ToList())
            {
                // A selected group row carries no entry itself, so its child data rows are
                // gathered and each one's patient id is taken.
                if (grid.GridView.IsGroupRow(visibleHandleIndex))
                {
                    ArrayList childRows = new ArrayList();
                    grid.CollectGroupDataRows(grid.GridView, visibleHandleIndex, childRows);

                    foreach (object row in childRows)
                    {
                        // Child rows arrive as thread-safe proxies, so the entry is read from
                        // OriginalRow. A row that is not such a proxy, or whose original is not a
                        // PatientAuditEntryGrid, is skipped.
                        if (row is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy && proxy.OriginalRow is PatientAuditEntryGrid selectedRow)
                        {
                            list.Add(selectedRow.PatientId);
                        }
                    }
                }
            }
            list.AddRange(grid.GetSelectedEntities<PatientAuditEntryGrid>().Select(row => row.PatientId).ToList());

            // With nothing selected the handler returns before any splash is shown.
            if (!list.Any())
            {
                return;
            }

            // One patient can appear in many entries and through both a group and a direct
            // selection. For example, group children for patients 5, 5 and 7 plus a selected row
            // for patient 7 give 5, 5, 7, 7, which becomes 5, 7.
            list = list.Distinct().ToList();

            // The splash locks this form while PatientForm is constructed, and it is closed just
            // before the dialog opens.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(322245), false, false, ParentFormState.Locked);
            using (PatientForm patientForm = new PatientForm(o => list.Contains(o.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
                // The grid is refreshed only when the dialog reports a change.
                if (patientForm.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        /// <summary>
        /// Opens the documents of the distinct patients behind the selected entries, after warning
        /// when no data row is selected.
        /// </summary>
        protected void OnOpenDocumentsClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            // Cast throws InvalidCastException if any returned entry is not a
            // PatientAuditEntryGrid.
            var selectedRows = GetAuditEntries().Cast<PatientAuditEntryGrid>().ToList();

            if (!selectedRows.Any())
            {
                return;
            }

            List<int> patientIds = selectedRows.Select(row => row.PatientId).Distinct().ToList();

            if (!patientIds.Any())
            {
                return;
            }

            ExpressDocumentHelper.SelectPatientDocuments(patientIds, this);
        }

        /// <summary>
        /// Sets the edit, open-documents and open-cases items from whether any row handle is
        /// selected and HasSelectedRows2(false) holds. Nothing is done until the grid has a view,
        /// and the base states are applied last.
        /// </summary>
        protected override void UpdateButtonStates()
        {
            if (!grid.HasGridView)
            {
                return;
            }

            grid.ApplyColumnFilter(grid.SelectedRowHandles.Any() && grid.HasSelectedRows2(false), new string[] { ResourceStrings.GetString2(160530) });
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Any() && grid.HasSelectedRows2(false), new string[] { ResourceStrings.GetString2(186231), ResourceStrings.GetString2(186276) });

            base.UpdateButtonStates();
        }

        /// <summary>
        /// Opens case selection for the distinct patients of the selected entries. Because this is
        /// an async void handler, an exception raised by the awaited call goes to the UI
        /// synchronization context.
        /// </summary>
        protected async void OnOpenCasesClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            var result = GetAuditEntries().Cast<PatientAuditEntryGrid>().ToList();

            if (!result.Any()) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The splash stays up until case selection completes, and is closed even if
            // SelectPatientCases throws.
            try
            {
                // Patient ids are made distinct before the case helper receives them.
                await CaseHelper.SelectPatientCases(this, result.Select(row => row.PatientId).Distinct().ToArray());
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Loads the change entries of the selected audit records and shows them in
        /// ChangeEntryEditor, then refreshes the grid if the editor reports an update.
        /// </summary>
        protected override async void OnViewChangesClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            List<int> auditIds = GetSelectedAuditIds();

            if (!auditIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);
            // The load is started once and awaited twice. The first await only closes the splash
            // and rethrows if loading fails. The second await, on the already finished task,
            // returns the same editor without loading again.
            var loadTask = ChangeEntryEditor<PatientChangeEntryDTO>.LoadEntriesAsync(auditIds.Distinct());
            try
            {
                await loadTask;
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
            // The editor is disposed when the dialog closes. The splash is closed before the modal
            // dialog is shown.
            using (ChangeEntryEditor<PatientChangeEntryDTO> changesEditor = await loadTask)
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(changesEditor, this);
                if (changesEditor.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }
        #endregion
    }
}
