/*
 * Shows audit entries for price rules in a filterable grid and lets the user open the affected
 * rules in a price rule editor. The constructor stores an optional filter expression and calls
 * InitializeComponent, which passes ConfigureEditor to LoadEntities. ConfigureEditor binds the
 * filter controls to entry properties and registers ConfigureGrid through AddGridLoaded.
 * ConfigureGrid applies the stored filter, adds the columns and adds the bar items, whose edit
 * button runs OnEditClick. InitializeData sets up the rule selector, and its checked ids become
 * the PriceRuleId filter that ConfigureEditor binds.
 */
#pragma warning disable 1591

namespace App.Billing
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using DevExpress.Data;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using MIVITIX.Core.DataTransferObjects.Billing.Rules;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
    using LIS.Express.Core.BarItems;
    using LIS.Express.ViewModels.Audit.PriceRules;
    using LIS.Utils.DateTimes;
    using ActionType = MIVITIX.Core.Shared.Enums.ActionType;

    /// <summary>
    /// A view that lists audit entries associated to <see cref="PriceRuleDTO"/> entities.
    /// </summary>
    internal class PriceRuleAuditView : AuditTrailForm
    {
        /// <summary>
        /// Optional filter that ConfigureGrid passes to WithSourceFilter; it stays null when the
        /// view is built without one.
        /// </summary>
        private readonly System.Linq.Expressions.Expression<Func<PriceRuleAuditEntryDTO, bool>> conditions;
        private readonly System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the view.
        /// </summary>
        /// <param name="conditions">The optional conditions.</param>
        public PriceRuleAuditView(Expression<Func<PriceRuleAuditEntryDTO, bool>> conditions = null)
        {
            // In designer mode the constructor returns early, so no filter is stored and no grid
            // or data wiring happens on the design surface.
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;
            // The filter is stored before InitializeComponent so that it is in place by the time
            // ConfigureGrid reads it.
            this.conditions = conditions;
            this.InitializeComponent();
        }

        /// <summary>Gets the caption text of the view.</summary>
        public override string Text => ResourceStrings.GetString2(355834);

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.LoadEntities<PriceRuleAuditEntryDTO, PriceRuleAuditEntryDetails, PriceRuleAuditEntryGrid>(this.ConfigureEditor, null, false, true);
            this.grid.SelectionChanged += this.OnGridSelectionChanged;
            this.grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never, new[] { ResourceStrings.GetString2(159656) });
        }

        /// <summary>
        /// Builds the description shown for an audit entry.
        /// </summary>
        /// <param name="entry">The audit entry.</param>
        private string GetEntryDescription(PriceRuleAuditEntryGrid entry)
        {
            // The text is built from localized fragments placed around three values: the entry
            // time converted to local time and formatted, the user name, and the name. Entry times
            // are handled as UTC, which is why ConfigureEditor also converts its date filter to
            // universal time.
            return string.Concat(
                ResourceStrings.GetString2(186168),
                entry.DateTime.ToLocalTime().ToString(ResourceStrings.GetString2(13978)),
                ResourceStrings.GetString2(186189),
                entry.UserName,
                ResourceStrings.GetString2(355885),
                entry.Name);
        }

        /// <summary>
        /// Opens the price rules of the selected audit entries for editing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        protected override void OnEditClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Ids come from two places: data rows under selected group rows, and directly selected
            // data rows. Duplicates between them are removed further down.
            var priceRuleIds = new List<int>();
            // The selected handles are copied with ToList, so the loop works on a fixed snapshot
            // of the selection.
            foreach (var value in this.grid.SelectedRowHandles.ToList())
            {
                // Only group rows are expanded here; plain data rows are picked up by
                // GetSelectedEntities after the loop.
                if (!this.grid.GridView.IsGroupRow(value))
                    continue;

                var childList = new System.Collections.ArrayList();
                // CollectGroupDataRows fills childList with the data rows found under the group
                // row.
                this.grid.CollectGroupDataRows(this.grid.GridView, value, childList);

                foreach (var child in childList)
                {
                    // Only children wrapped in the async thread-safe proxy type are read, and any
                    // other child is skipped. A group therefore adds ids only when its rows come
                    // back in that wrapped form.
                    if (!(child is DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy))
                        continue;

                    // The proxy's OriginalRow must be a PriceRuleAuditEntryGrid to yield a
                    // PriceRuleId.
                    if (!(proxy.OriginalRow is PriceRuleAuditEntryGrid item))
                        continue;

                    priceRuleIds.Add(item.PriceRuleId);
                }
            }

            // A data row selected together with its own group adds its id twice at this point.
            priceRuleIds.AddRange(this.grid.GetSelectedEntities<PriceRuleAuditEntryGrid>().Select(x => x.PriceRuleId).ToList());
            // With nothing selected the method returns before any splash or editor is shown.
            if (!priceRuleIds.Any())
                return;

            // Removes repeated ids, so each rule is passed to the editor once; for example [7, 7,
            // 3] becomes two ids, 7 and 3.
            priceRuleIds = priceRuleIds.Distinct().ToList();

            // The splash covers the construction of the editor and is closed before the modal
            // dialog opens, so it never sits over the dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var priceRuleEditor = new PriceRuleEditor(priceRuleIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(priceRuleEditor, this);
                // ShowReportPreview is called on the grid only when the editor reports Updated;
                // closing without changes leaves the grid as it was.
                if (priceRuleEditor.Updated)
                    this.grid.ShowReportPreview();
            }
        }

        /// <summary>
        /// Updates the state of the bar buttons.
        /// </summary>
        protected override void UpdateButtonStates()
        {
            // Returns early until a grid view exists, so no filter is applied before the grid has
            // loaded.
            if (!this.grid.HasGridView)
                return;

            // The flag is true only when at least one row handle is selected and
            // HasSelectedRows2(false) also holds. It is applied to the item keyed by the same
            // resource string as the edit bar item's Name in ConfigureGrid.
            this.grid.ApplyColumnFilter(this.grid.SelectedRowHandles.Any() && this.grid.HasSelectedRows2(false), new[] { ResourceStrings.GetString2(160530) });
            // The base update runs after the edit item's state has been set.
            base.UpdateButtonStates();
        }

        /// <summary>
        /// Sets up the price rule selector.
        /// </summary>
        protected override void InitializeData()
        {
            var selector = this.caseSelector;
            // The loader starts from an empty id sequence. The same resource string is used for
            // its caption and, below, for CheckText. Ids checked in this selector become the
            // PriceRuleId filter in ConfigureEditor.
            selector
                .BindLoader<PriceRuleDTO, PriceRuleSource, BillingGridFilters>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(118056),
                    query => query
                        .OrderBy(AddRuleColumns, ColumnSortOrder.Descending)
                        .ThenOrderBy(AddRuleColumns, ColumnSortOrder.Descending))
                .InitializeData<PriceRuleDTO, PriceRuleSource>(binder => binder
                    .AddColumn<string>(x => x.Name, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null))
                .SetSearchProperty<PriceRuleDTO>(x => x.Id, ResourceStrings.GetString2(146595));

            // Once the bindings are set, the selector's display flags are adjusted: it is enabled,
            // and its warning and check panel are hidden.
            this.caseSelector.ToggleCustomization();
            this.caseSelector.CheckText = ResourceStrings.GetString2(118056);
            this.caseSelector.Enabled = true;
            this.caseSelector.WarningVisible = false;
            this.caseSelector.CheckPanelVisible = false;
        }

        /// <summary>
        /// Adds the price rule columns to the selector grid.
        /// </summary>
        /// <param name="columns">The column configurator.</param>
        private static void AddRuleColumns(GridColumnConfigurator<PriceRuleSource> columns)
        {
            // Three editable columns are added, and the third reads the formatted status through
            // the expression that StatusFormattedOf builds.
            columns
                .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(StatusFormattedOf(), column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Builds the expression that reads the formatted status of a price rule.
        /// </summary>
        private static Expression<Func<PriceRuleSource, string>> StatusFormattedOf()
        {
            // Builds the lambda x => x.StatusFormatted by hand from the getter method on LISDTO.
            var parameter = Expression.Parameter(typeof(PriceRuleSource), "x");
            // Public and NonPublic binding flags are used, so the getter is found even when it is
            // not public.
            var getter = typeof(LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            // Expression.Property throws if the getter is null or if PriceRuleSource cannot be
            // assigned to LISDTO, so this relies on both holding.
            return Expression.Lambda<Func<PriceRuleSource, string>>(Expression.Property(parameter, getter), parameter);
        }

        /// <summary>
        /// Binds the filter controls to the audit entry properties.
        /// </summary>
        /// <param name="editor">The editor.</param>
        private void ConfigureEditor(EntityEditor2<PriceRuleAuditEntryDTO, PriceRuleAuditEntryDetails, PriceRuleAuditEntryGrid> editor)
        {
            // Each binding turns a control's state into a filter on one property. Checked combo
            // values are cast to ActionType. Date editors are converted to UTC, and an empty
            // editor gives DateTimeSqlRange.MinValue. The employee lookup gives the Username, or
            // an empty string when no EmployeeDto is current. The selector's CheckedIds filter
            // PriceRuleId.
            editor
                .BindEach<ActionType, CheckedComboBoxEdit>(
                    x => x.Type,
                    this.actionTypeCombo,
                    combo => combo.Properties.Items.GetCheckedValues().ConvertAll(value => (ActionType)value))
                .BindRange<DateTime, DateTimeSelector>(
                    x => x.DateTime,
                    this.dateRangeFilter.StartEditor,
                    this.dateRangeFilter.EndEditor,
                    dateSelector => dateSelector.Value.HasValue ? dateSelector.Value.Value.ToUniversalTime() : DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindControl<string, SearchLookUpControl>(
                    x => x.UserName,
                    this.employeeLookup,
                    lookup => lookup.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty,
                    null)
                .BindEach<int, RelationSelector>(
                    x => x.PriceRuleId,
                    this.caseSelector,
                    ruleSelector => ruleSelector.CheckedIds)
                .AddGridLoaded(this.ConfigureGrid);
        }

        /// <summary>
        /// Creates the grid columns and commands.
        /// </summary>
        /// <param name="controller">The grid controller.</param>
        private void ConfigureGrid(EntityGridController<PriceRuleAuditEntryDTO, PriceRuleAuditEntryGrid> controller)
        {
            // The Entry column sorts descending and uses GetEntryDescription for its text, and
            // SetGridStatus points at the Entry path with 0. DateTime is shown in local time. The
            // remove item's resource key is the one that InitializeComponent makes always visible
            // for anonymous users and never visible otherwise.
            controller
                .WithSourceFilter(this.conditions)
                .AddColumn<string>(x => x.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending), null, null, this.GetEntryDescription, false, Priority2.None, null, false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<PriceRuleAuditEntryGrid, string>(x => x.Entry), 0)
                .AddColumn<DateTime>(x => x.DateTime, column => column.WithCaption(ResourceStrings.GetString2(395433)), null, value => value.ToLocalTime().ToString(ResourceStrings.GetString2(393068)), null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.UserName, column => column.WithCaption(ResourceStrings.GetString2(160123)), null, null, null, false, Priority2.None, null, false)
                .AddColumn<ActionType>(x => x.Type, column => column.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(160530),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = this.OnEditClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159720),
                    Caption = ResourceStrings.GetString2(159895),
                    Image = LIS.Properties.Resources.info_icon_16,
                    ClickEvent = this.OnViewChangesClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(162518),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // BeginGroup draws a separator before this first child of the submenu.
                            Name = ResourceStrings.GetString2(160034),
                            Caption = ResourceStrings.GetString2(16329),
                            Image = LIS.Properties.Resources.Attachment,
                            ClickEvent = this.OnManageDocumentsClick,
                            BeginGroup = true
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(160009),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = LIS.Properties.Resources.Cases,
                            ClickEvent = this.OnManageCasesClick
                        }
                    }
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159656),
                    Caption = ResourceStrings.GetString2(186428),
                    Image = LIS.Properties.Resources.remove,
                    ClickEvent = this.OnRemoveClick
                });
        }

        /// <summary>
        /// Disposes the components container only when called with disposing set to true and the
        /// container exists, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
