/*
 * Shows an audit trail of panel billing rule changes as a filterable grid, optionally narrowed by
 * a filter expression passed to the constructor. InitializeComponent loads the editor and grid
 * through LoadEntities with ConfigureEditor as the callback. ConfigureEditor binds the filter
 * controls to audit-entry properties and registers ConfigureGrid to run when the grid loads, where
 * the columns and toolbar items are built. InitializeData fills the rule selector whose checked
 * ids feed the rule filter. The edit action gathers rule ids from the selected rows and opens them
 * in a modal dialog.
 */
namespace App.Billing
{
    using MIVITIX.Core.Shared.Enums;
    using LIS.Properties;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraBars;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using LIS.Express.Core.BarItems;
    using DevExpress.XtraEditors;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
    using LIS.Utils.DateTimes;
    using System.Linq;
    using MIVITIX.Core.DataTransferObjects.Billing.Rules;
    using LIS.Express.ViewModels.Audit.PanelBillingRules;

    internal partial class PanelBillingRuleAuditForm : AuditTrailForm
    {
        /// <summary>
        /// Optional extra filter on audit entries, handed to the grid in ConfigureGrid through
        /// WithSourceFilter; it is null when the constructor's default is used.
        /// </summary>
        private readonly System.Linq.Expressions.Expression<Func<PanelBillingRuleAuditEntryDTO,
        bool>> criteria;

        public PanelBillingRuleAuditForm(
            System.Linq.Expressions.Expression<Func<PanelBillingRuleAuditEntryDTO, bool>> criteria = null)
        {
            // At design time the constructor returns early, so the designer neither stores
            // criteria nor loads data through InitializeComponent.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // This is assigned before InitializeComponent so it is already set whenever
            // ConfigureGrid reads it.
            this.criteria = criteria;
            InitializeComponent();
        }

        public override string Text => "Audit de Reglas de Facturación";

        /// <summary>
        /// The bar item named by key 159656 is the same key used as the Name of the remove item in
        /// ConfigureGrid. It is set to Always visible for an anonymous user and to Never otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            this.LoadEntities<PanelBillingRuleAuditEntryDTO,
                              PanelBillingRuleAuditEntryDetails,
                              PanelBillingRuleAuditEntryGrid>(this.ConfigureEditor, null, false, true);

            this.grid.SelectionChanged += this.OnGridSelectionChanged;

            this.grid.ApplyBarItemVisibility(
                UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
                new[] { ResourceStrings.GetString2(159656) });
        }

        // Return String to Grid to filter
        private string ConcatenateValuesForFiltering(PanelBillingRuleAuditEntryGrid rule)
        {
            // Builds a searchable text with "#" marker lines between the local-time date, the user
            // name and the rule name. For example, user U and rule R give six lines: "#", the
            // formatted date, "#", "U", "#", "R".
            return "#" + Environment.NewLine +
                   rule.DateTime.ToLocalTime().ToString(ResourceStrings.GetString2(13978)) + Environment.NewLine +
                   "#" + Environment.NewLine +
                   rule.UserName + Environment.NewLine +
                   "#" + Environment.NewLine +
                   rule.Name;
        }

        /// <summary>
        /// Collects the rule ids behind the selection, from both expanded group rows and plain data
        /// rows, and opens them together in one dialog.
        /// </summary>
        protected override void OnEditClick(object s, ItemClickEventArgs e)
        {
            var panelBillingRuleIds = new System.Collections.Generic.List<int>();
            // ToList takes a snapshot of the selected handles before the loop runs.
            foreach (var selected in this.grid.SelectedRowHandles.ToList())
            {
                // A selected group row stands for all of its data rows, so its children are
                // collected and each child's rule id is added.
                if (this.grid.GridView.IsGroupRow(selected))
                {
                    var children = new System.Collections.ArrayList();
                    this.grid.CollectGroupDataRows(this.grid.GridView, selected, children);
                    foreach (var child in children)
                    {
                        // Child rows come back as thread-safe proxies, so the real grid row is
                        // read from OriginalRow. Children that are not proxies wrapping a grid row
                        // are skipped.
                        if (child is DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy)
                        {
                            if (proxy.OriginalRow is PanelBillingRuleAuditEntryGrid grid)
                            {
                                panelBillingRuleIds.Add(grid.PanelBillingRuleId);
                            }
                        }
                    }
                }
            }
            // Directly selected data rows are added as well, so one rule can appear more than
            // once, either from a group and its row or from several entries.
            panelBillingRuleIds.AddRange(this.grid.GetSelectedEntities<PanelBillingRuleAuditEntryGrid>().Select(x => x.PanelBillingRuleId).ToList());
            // When nothing is selected, the method returns before any splash screen or dialog is
            // shown.
            if (!panelBillingRuleIds.Any())
            {
                return;
            }

            // Removes duplicate ids. For example, a group holding entries for rule 7 twice plus a
            // selected row for rule 9 gives [7, 7, 9], which becomes [7, 9].
            panelBillingRuleIds = panelBillingRuleIds.Distinct().ToList();

            // The splash screen covers the construction of the dialog and is closed inside the
            // using block, before the modal dialog is shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // The dialog is limited to rules whose Id is in the collected list. The using block
            // disposes it after ShowDialogTracked returns.
            using (var view = new BillingGridSortBehavior(x => panelBillingRuleIds.Contains(x.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(view, this);

                // The Updated flag is read only after the modal dialog has closed.
                if (view.Updated)
                {
                    this.grid.ShowReportPreview();
                }
            }
        }

        protected override void UpdateButtonStates()
        {
            // The method returns before the grid view exists, which also skips
            // base.UpdateButtonStates.
            if (!this.grid.HasGridView)
            {
                return;
            }

            // The flag is true only when at least one row handle is selected and
            // HasSelectedRows2(false) also holds. Key 160530 is the Name of the edit bar item.
            this.grid.ApplyColumnFilter(
                this.grid.SelectedRowHandles.Any() && this.grid.HasSelectedRows2(false),
                new[] { ResourceStrings.GetString2(160530) });
            base.UpdateButtonStates();
        }

        protected override void InitializeData()
        {
            // The selector starts with an empty id list, so no rule is checked at first. Two
            // descending sort levels are set, and Id is the search property.
            this.caseSelector
                .BindLoader<PanelBillingRuleDTO, PanelBillingRuleSource, BillingGridSortBehavior>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(18692),
                    query => query
                        .OrderBy(columns => columns
                            .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(x => x.StatusFormatted,
                                column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                                null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending)
                        .ThenOrderBy(columns => columns
                            .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(x => x.StatusFormatted,
                                column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                                null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending))
                .InitializeData<PanelBillingRuleDTO, PanelBillingRuleSource>(binder => binder
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null))
                .SetSearchProperty<PanelBillingRuleDTO>(x => x.Id, ResourceStrings.GetString2(146595));

            // These settings are applied after the loader is bound.
            this.caseSelector.ToggleCustomization();
            this.caseSelector.CheckText = ResourceStrings.GetString2(18692);
            this.caseSelector.Enabled = true;
            this.caseSelector.WarningVisible = false;
            this.caseSelector.CheckPanelVisible = false;
        }

        private void ConfigureEditor(EntityEditor2<PanelBillingRuleAuditEntryDTO,
            PanelBillingRuleAuditEntryDetails, PanelBillingRuleAuditEntryGrid> editor)
        {
            // Each binding turns a control value into a filter on one entry property. Checked
            // action types filter Type. The date range is converted to UTC, and an empty date
            // editor falls back to DateTimeSqlRange.MinValue. The selected employee's Username
            // filters UserName, with an empty string when no employee is selected. The selector's
            // CheckedIds filter PanelBillingRuleId.
            editor
                .BindEach<ActionType, CheckedComboBoxEdit>(x => x.Type,
                    this.actionTypeCombo,
                    combo => combo.Properties.Items.GetCheckedValues().ConvertAll(value => (ActionType)value))
                .BindRange<DateTime, DateTimeSelector>(x => x.DateTime,
                    this.dateRangeFilter.StartEditor,
                    this.dateRangeFilter.EndEditor,
                    selector => selector.Value.HasValue ? selector.Value.Value.ToUniversalTime() : DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindControl<string, SearchLookUpControl>(x => x.UserName,
                    this.employeeLookup,
                    lookup => lookup.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty,
                    null)
                .BindEach<int, RelationSelector>(x => x.PanelBillingRuleId,
                    this.caseSelector,
                    selector => selector.CheckedIds)
                .AddGridLoaded(this.ConfigureGrid);
        }

        private void ConfigureGrid(EntityGridController<PanelBillingRuleAuditEntryDTO, PanelBillingRuleAuditEntryGrid> controller)
        {
            // The Entry column sorts descending, is given ConcatenateValuesForFiltering, and is
            // set as the grid status column. The date column shows local time, matching the UTC
            // conversion used by the date filter. Each bar item's Name key ties it to the
            // visibility and state calls made elsewhere in this form.
            controller
                .WithSourceFilter(this.criteria)
                .AddColumn(x => x.Entry,
                    column => column.WithSortOrder(ColumnSortOrder.Descending),
                    null,
                    null,
                    this.ConcatenateValuesForFiltering,
                    false,
                    Priority2.None,
                    null,
                    false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<PanelBillingRuleAuditEntryGrid, string>(x => x.Entry), 0)
                .AddColumn(x => x.DateTime,
                    column => column.WithCaption("Fecha / Hora"),
                    null,
                    date => date.ToLocalTime().ToString(ResourceStrings.GetString2(393068)),
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .AddColumn(x => x.UserName,
                    column => column.WithCaption(ResourceStrings.GetString2(160123)),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .AddColumn(x => x.Type,
                    column => column.WithCaption(ResourceStrings.GetString2(173193)),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(160530), Caption = ResourceStrings.GetString2(161678), Image = Resources.edit_oclimg16, ClickEvent = this.OnEditClick })
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(159720), Caption = ResourceStrings.GetString2(159895), Image = Resources.info_icon_16, ClickEvent = this.OnViewChangesClick })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(162518),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new System.Collections.Generic.List<LISBarItem>{
                      new LISBarItem { Name = ResourceStrings.GetString2(160034), Caption = ResourceStrings.GetString2(16329), Image = Resources.Attachment, ClickEvent = this.OnManageDocumentsClick, BeginGroup = true },
                      new LISBarItem { Name = ResourceStrings.GetString2(160009), Caption = ResourceStrings.GetString2(15981), Image = Resources.Cases, ClickEvent = this.OnManageCasesClick },
                    }
                })
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(159656), Caption = ResourceStrings.GetString2(186428), Image = Resources.remove, ClickEvent = this.OnRemoveClick });
        }
    }
}
