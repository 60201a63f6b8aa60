/*
 * Shows the audit history of permitted-diagnosis rules in a filterable grid and opens the selected
 * rules for review. The constructor stores an optional row filter and calls InitializeComponent,
 * which loads audit entries through LoadEntities with ConfigureEditor as the setup callback.
 * ConfigureEditor binds each filter control to an entry property and registers ConfigureGrid,
 * which applies the stored filter and builds the columns and bar items. OnEditClick collects rule
 * ids from the selected rows and from the data rows under selected group rows, then opens them in
 * PermittedDiagnosisForm. UpdateButtonStates enables InfoMenuItem only while rows are selected.
 */
namespace App.Billing
{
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
    using LIS.Express.ViewModels.Audit.PermittedDiagnosisRules;
    using LIS.Properties;
    using LIS.Utils.DateTimes;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
    using MIVITIX.Core.Shared.Enums;

    /// <inheritdoc />
    internal class PermittedDiagnosisRuleView : AuditTrailForm
    {
        /// <summary>
        /// Optional predicate on audit entries, handed to the grid controller in ConfigureGrid
        /// through WithSourceFilter; it is null when the constructor gets no argument.
        /// </summary>
        private readonly Expression<Func<PermittedDiagnosisRuleAuditEntryDTO, bool>> modelFilter;

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;

        /// <inheritdoc />
        public PermittedDiagnosisRuleView(Expression<Func<PermittedDiagnosisRuleAuditEntryDTO, bool>> modelFilter = null)
        {
            // In the designer the constructor returns early, so modelFilter stays unset and no
            // entities are loaded or grid events wired.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Stored before InitializeComponent so the value is already in place before any
            // callback registered there can read it.
            this.modelFilter = modelFilter;

            InitializeComponent();
        }

        /// <inheritdoc />
        public override string Text => "Povijest pravila o zabranjenim šiframa";

        /// <summary>
        /// Anonymous users get ExportMenuItem shown at all times, and every other user has it
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.LoadEntities<PermittedDiagnosisRuleAuditEntryDTO, PermittedDiagnosisRuleAuditEntryDetails, PermittedDiagnosisRuleAuditEntryGrid>(this.ConfigureEditor, null, false, true);

            this.grid.SelectionChanged += this.OnGridSelectionChanged;
            this.grid.ApplyBarItemVisibility(
                UserAuthenticator.IsAnonymousUser
                    ? BarItemVisibility.Always
                    : BarItemVisibility.Never,
                new[] { "ExportMenuItem" });
        }

        /// <summary>
        /// Builds a label of the form "[short local date] user - name", using the local short date
        /// pattern "d" after converting the stored time to local time.
        /// </summary>
        private string GetAuditEntryName(PermittedDiagnosisRuleAuditEntryGrid entry)
        {
            return string.Concat("[", entry.DateTime.ToLocalTime().ToString("d"), "] ", entry.UserName, " - ", entry.Name);
        }

        /// <inheritdoc />
        protected override void OnEditClick(object sender, ItemClickEventArgs e)
        {
            // Ids come from two places: data rows nested under selected group rows, and the
            // selected data rows themselves.
            var ids = new List<int>();

            foreach (var rowHandle in this.grid.SelectedRowHandles.ToList())
            {
                // A group row holds no entity, so its child data rows are gathered into an
                // ArrayList first.
                if (this.grid.GridView.IsGroupRow(rowHandle))
                {
                    var list = new ArrayList();
                    this.grid.CollectGroupDataRows(this.grid.GridView, rowHandle, list);

                    foreach (var item in list)
                    {
                        // The gathered items can be thread-safe proxies, so the real grid row is
                        // taken from OriginalRow. Items that are not proxies, and proxies wrapping
                        // another type, add no id.
                        if (item is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy)
                        {
                            if (proxy.OriginalRow is PermittedDiagnosisRuleAuditEntryGrid row)
                                ids.Add(row.PermittedDiagnosisId);
                        }
                    }
                }
            }

            // An id can appear here a second time when a data row and its group row are both
            // selected.
            ids.AddRange(
                this.grid.GetSelectedEntities<PermittedDiagnosisRuleAuditEntryGrid>()
                    .Select(s => s.PermittedDiagnosisId)
                    .ToList());

            // With no ids, neither the splash nor the dialog is shown.
            if (!ids.Any())
            {
                return;
            }

            // Removes repeats, so [3, 5, 3] becomes [3, 5] before the form receives it.
            ids = ids.Distinct().ToList();

            // The splash covers the construction of PermittedDiagnosisForm and is closed before
            // the modal dialog opens, so it never sits over the dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var form = new PermittedDiagnosisForm(ids))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);

                // The grid is refreshed only when the dialog reports a change.
                if (form.Updated)
                {
                    this.grid.ShowReportPreview();
                }
            }
        }

        /// <inheritdoc />
        protected override void UpdateButtonStates()
        {
            // With no grid view, nothing changes, and the base update is skipped as well.
            if (!this.grid.HasGridView)
            {
                return;
            }

            // InfoMenuItem depends on two checks together: at least one selected row handle, and
            // HasSelectedRows2(false).
            this.grid.ApplyColumnFilter(this.grid.SelectedRowHandles.Any() && this.grid.HasSelectedRows2(false), new[] { "InfoMenuItem" });

            base.UpdateButtonStates();
        }

        /// <inheritdoc />
        protected override void InitializeData()
        {
            // Binds the rule selector with no ids checked at first. It sorts descending on Name,
            // Name and StatusFormatted, then again on the same columns, and searches by Id.
            this.caseSelector
                .BindLoader<PermittedDiagnosisDTO, PermittedDiagnosisSource, AgeSelectionForm>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(345127),
                    query => query
                        .OrderBy(
                            columns => columns
                                .AddEditableColumn<string>(e => e.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                .AddEditableColumn<string>(e => e.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                .AddEditableColumn<string>(e => e.StatusFormatted, column => column.WithCaption("Status").FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending)
                        .ThenOrderBy(
                            columns => columns
                                .AddEditableColumn<string>(e => e.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                .AddEditableColumn<string>(e => e.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                .AddEditableColumn<string>(e => e.StatusFormatted, column => column.WithCaption("Status").FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending))
                .InitializeData<PermittedDiagnosisDTO, PermittedDiagnosisSource>(
                    binder => binder
                        .AddColumn<string>(e => e.Name, null, null, null, null)
                        .AddColumn<string>(e => e.Name, null, null, null, null))
                .SetSearchProperty<PermittedDiagnosisDTO>(e => e.Id, ResourceStrings.GetString2(146595));

            // These settings come after the binding chain, so the selector's final state is
            // customization toggled, caption set, enabled, and the warning and check panel hidden.
            this.caseSelector.ToggleCustomization();
            this.caseSelector.CheckText = ResourceStrings.GetString2(345127);
            caseSelector.Enabled = true;
            this.caseSelector.WarningVisible = false;
            this.caseSelector.CheckPanelVisible = false;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each filter control becomes a condition on one entry property. Checked action types
        /// match Type, and the two date editors bound a UTC range on DateTime, with an empty editor
        /// falling back to DateTimeSqlRange.MinValue. The chosen employee's username matches
        /// UserName, or an empty string when none is chosen. The selector's checked ids match
        /// PermittedDiagnosisId.
        /// </summary>
        private void ConfigureEditor(EntityEditor2<PermittedDiagnosisRuleAuditEntryDTO, PermittedDiagnosisRuleAuditEntryDetails, PermittedDiagnosisRuleAuditEntryGrid> editor)
        {
            editor
                .BindEach<ActionType, CheckedComboBoxEdit>(
                    e => e.Type,
                    this.actionTypeCombo,
                    combo => combo.Properties.Items.GetCheckedValues().ConvertAll(value => (ActionType)value))
                .BindRange<DateTime, DateTimeSelector>(
                    e => e.DateTime,
                    this.dateRangeFilter.StartEditor,
                    this.dateRangeFilter.EndEditor,
                    selector => selector.Value?.ToUniversalTime() ?? DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindControl<string, SearchLookUpControl>(
                    e => e.UserName,
                    this.employeeLookup,
                    lookup => lookup.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty,
                    null)
                .BindEach<int, RelationSelector>(
                    e => e.PermittedDiagnosisId,
                    this.caseSelector,
                    selector => selector.CheckedIds)
                .AddGridLoaded(this.ConfigureGrid);
        }

        /// <summary>
        /// Runs once the grid is loaded. It applies modelFilter and shows Entry, formatted by
        /// GetAuditEntryName and sorted descending, as the status column. It shows DateTime in
        /// local time using the resource format, adds UserName and Type, and wires the toolbar
        /// items to their handlers.
        /// </summary>
        private void ConfigureGrid(EntityGridController<PermittedDiagnosisRuleAuditEntryDTO, PermittedDiagnosisRuleAuditEntryGrid> controller)
        {
            controller
                .WithSourceFilter(this.modelFilter)
                .AddColumn<string>(e => e.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending), null, null, this.GetAuditEntryName, false, Priority2.None, null, false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<PermittedDiagnosisRuleAuditEntryGrid, string>(e => e.Entry), 0)
                .AddColumn<DateTime>(e => e.DateTime, column => column.WithCaption("Vrijeme izmjene"), null, dateTime => dateTime.ToLocalTime().ToString(ResourceStrings.GetString2(393068)), null, false, Priority2.None, null, false)
                .AddColumn<string>(e => e.UserName, column => column.WithCaption("Korisnik"), null, null, null, false, Priority2.None, null, false)
                .AddColumn<ActionType>(e => e.Type, column => column.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = "InfoMenuItem",
                        Caption = "Pregled",
                        Image = Resources.edit_oclimg16,
                        ClickEvent = OnEditClick
                    })
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = "RemoveMenuItem",
                        Caption = "Ukloni",
                        Image = Resources.info_icon_16,
                        ClickEvent = OnViewChangesClick
                    })
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = "Low",
                        Caption = "Veza",
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // Placed under the "Low" parent item, and BeginGroup starts a new
                                // group in that submenu.
                                Name = "LinkMenuItem",
                                Caption = "Veza",
                                Image = Resources.Attachment,
                                ClickEvent = OnManageDocumentsClick,
                                BeginGroup = true,
                            },
                            new LISBarItem
                            {
                                Name = "ReportMenuItem",
                                Caption = "Izvještaj",
                                Image = Resources.Cases,
                                ClickEvent = OnManageCasesClick,
                            }
                        }
                    })
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = "ExportMenuItem",
                        Caption = "Izvoz",
                        Image = Resources.remove,
                        ClickEvent = OnRemoveClick
                    });
        }
    }
}
