/*
 * Shows an audit trail of modifier rule changes in a DevExpress grid, with filter editors for
 * action type, date range, user and chosen rules. The constructor stores an optional predicate and
 * runs SetupGrid, which loads the entities through ConfigureEditor. ConfigureEditor binds each
 * filter editor to a grid field and registers ConfigureGrid for when the grid loads. ConfigureGrid
 * applies the stored predicate, then adds the columns and toolbar items. The edit action gathers
 * rule ids from the selected group rows and the selected rows, removes duplicates, opens a dialog
 * and refreshes the preview if the dialog reports an update.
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
using LIS.Express.ViewModels.Audit.ModifierRules;
using LIS.Properties;
using MIVITIX.Core.Shared.Resources.Strings;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Audit trail form whose rows are ModifierRuleAuditEntryGrid records backed by
    /// ModifierRuleAuditEntryDTO entities.
    /// </summary>
    internal class ModifierRuleAuditEntryForm : AuditTrailForm
    {
        /// <summary>
        /// Optional predicate passed unchanged to WithSourceFilter in ConfigureGrid; it is assigned
        /// before SetupGrid runs.
        /// </summary>
        private readonly Expression<Func<ModifierRuleAuditEntryDTO, bool>> _expression;
        /// <summary>
        /// Released in Dispose only when it is not null.
        /// </summary>
        private IContainer components;

        public ModifierRuleAuditEntryForm(Expression<Func<ModifierRuleAuditEntryDTO, bool>> expression = null) : base()
        {
            // In the designer the constructor stops here, so no predicate is stored and no grid is
            // set up.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this._expression = expression;
            this.SetupGrid();
        }

        public override string Text => Strings.AuditModifierRules;

        #region Setup

        private void SetupGrid()
        {
            this.LoadEntities<ModifierRuleAuditEntryDTO, ModifierRuleAuditEntryDetails, ModifierRuleAuditEntryGrid>(this.ConfigureEditor, null, false, true);

            this.grid.SelectionChanged += this.OnGridSelectionChanged;

            // Uses the same name key as the remove toolbar item in ConfigureGrid, so that item is
            // shown always for anonymous users and never for anyone else.
            this.grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never, new[] { ResourceStrings.GetString2(159656) });
        }

        /// <summary>
        /// Builds the footer text for the Entry column: the row time converted to local time and
        /// printed with a four-digit year and a 24-hour clock, followed by the user name and the
        /// action name.
        /// </summary>
        private string LayoutViewGrid_QueryFooterText(ModifierRuleAuditEntryGrid data)
        {
            return $"Date: {data.DateTime.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss")} By: {data.UserName} Type: {data.Name}";
        }

        /// <summary>
        /// Each binding maps a filter editor to a DTO field. Action types match any checked value.
        /// Dates are converted to UTC because rows are stored in UTC and shown in local time. An
        /// empty date editor yields DateTimeSqlRange.MinValue. With no employee picked, the user
        /// filter is an empty string. The rule filter uses the selector's checked ids.
        /// </summary>
        private void ConfigureEditor(EntityEditor2<ModifierRuleAuditEntryDTO, ModifierRuleAuditEntryDetails, ModifierRuleAuditEntryGrid> editor)
        {
            editor
                .BindEach<ActionType, CheckedComboBoxEdit>(
                    d => d.Type,
                    this.actionTypeCombo,
                    combo => combo.Properties.Items.GetCheckedValues().ConvertAll(value => (ActionType)value))
                .BindRange<DateTime, DateTimeSelector>(
                    d => d.DateTime,
                    this.dateRangeFilter.StartEditor,
                    this.dateRangeFilter.EndEditor,
                    selector => selector.Value.HasValue ? selector.Value.Value.ToUniversalTime() : DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindControl<string, SearchLookUpControl>(
                    d => d.UserName,
                    this.employeeLookup,
                    lookup => lookup.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty,
                    null)
                .BindEach<int, RelationSelector>(
                    d => d.ModifierRuleId,
                    this.caseSelector,
                    selector => selector.CheckedIds)
                .AddGridLoaded(this.ConfigureGrid);
        }

        /// <summary>
        /// Runs when the grid loads. It applies the stored predicate, sorts the Entry column
        /// descending with the footer above, and shows dates in local time. It also adds the edit,
        /// view changes, manage submenu and remove items.
        /// </summary>
        private void ConfigureGrid(EntityGridController<ModifierRuleAuditEntryDTO, ModifierRuleAuditEntryGrid> controller)
        {
            controller
                .WithSourceFilter(this._expression)
                .AddColumn<string>(g => g.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending), null, null, this.LayoutViewGrid_QueryFooterText, false, Priority2.None, null, false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<ModifierRuleAuditEntryGrid, string>(g => g.Entry), 0)
                .AddColumn<DateTime>(g => g.DateTime, column => column.WithCaption(ResourceStrings.GetString2(395433)), null, date => date.ToLocalTime().ToString(ResourceStrings.GetString2(393068)), null, false, Priority2.None, null, false)
                .AddColumn<string>(g => g.UserName, column => column.WithCaption(ResourceStrings.GetString2(160123)), null, null, null, false, Priority2.None, null, false)
                .AddColumn<ActionType>(g => g.Type, column => column.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(160530),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = this.OnEditClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159720),
                    Caption = ResourceStrings.GetString2(159895),
                    Image = Resources.info_icon_16,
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
                            Name = ResourceStrings.GetString2(160034),
                            Caption = ResourceStrings.GetString2(16329),
                            Image = Resources.Attachment,
                            ClickEvent = this.OnManageDocumentsClick,
                            BeginGroup = true
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(160009),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = Resources.Cases,
                            ClickEvent = this.OnManageCasesClick
                        }
                    }
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159656),
                    Caption = ResourceStrings.GetString2(186428),
                    Image = Resources.@remove,
                    ClickEvent = this.OnRemoveClick
                });
        }

        #endregion

        #region Actions

        /// <summary>
        /// Opens ColumnSortConfigurator for every distinct modifier rule id found in the selection,
        /// counting rows inside any selected group rows.
        /// </summary>
        protected override void OnEditClick(object sender, ItemClickEventArgs e)
        {
            var modifierRuleIds = new List<int>();

            // The selected handles are copied into a list first, so the loop does not enumerate
            // the grid's live selection.
            foreach (var rowHandle in this.grid.SelectedRowHandles.ToList())
            {
                // A group row carries no entity of its own, so the data rows under it are gathered
                // into an ArrayList.
                if (this.grid.GridView.IsGroupRow(rowHandle))
                {
                    var rows = new ArrayList();
                    this.grid.CollectGroupDataRows(this.grid.GridView, rowHandle, rows);

                    foreach (var row in rows)
                    {
                        // Rows loaded asynchronously arrive as read-only proxies. Only a proxy
                        // whose OriginalRow is a ModifierRuleAuditEntryGrid adds an id here.
                        if (row is ReadonlyThreadSafeProxyForObjectFromAnotherThread tmpAsReadOnly)
                        {
                            if (tmpAsReadOnly.OriginalRow is ModifierRuleAuditEntryGrid tmp)
                            {
                                modifierRuleIds.Add(tmp.ModifierRuleId);
                            }
                        }
                    }
                }
            }

            // Directly selected rows are added as well. A row that is both selected and inside a
            // selected group adds its id twice, and the Distinct call below removes the repeat.
            modifierRuleIds.AddRange(this.grid.GetSelectedEntities<ModifierRuleAuditEntryGrid>().Select(g => g.ModifierRuleId).ToList());

            // With nothing selected, no splash or dialog is shown.
            if (!modifierRuleIds.Any())
            {
                return;
            }

            modifierRuleIds = modifierRuleIds.Distinct().ToList();

            // The splash covers the dialog's construction and is closed before the dialog is shown
            // modally.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var dialog = new ColumnSortConfigurator(modifierRuleIds))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(dialog, this);

                // The report preview is refreshed only when the dialog reports a change.
                if (dialog.Updated)
                {
                    this.grid.ShowReportPreview();
                }
            }
        }

        /// <summary>
        /// Sets the edit item's state, keyed by its name, from whether any row handle is selected
        /// and HasSelectedRows2(false) holds, and then lets the base update the other items.
        /// </summary>
        protected override void UpdateButtonStates()
        {
            // Before the grid view exists nothing is updated, and the base method is not called
            // either.
            if (!this.grid.HasGridView)
                return;

            this.grid.ApplyColumnFilter(this.grid.SelectedRowHandles.Any() && this.grid.HasSelectedRows2(false), new[] { ResourceStrings.GetString2(160530) });

            base.UpdateButtonStates();
        }

        /// <summary>
        /// Sets up caseSelector, the rule picker whose checked ids feed the ModifierRuleId filter
        /// bound in ConfigureEditor.
        /// </summary>
        protected override void InitializeData()
        {
            var selector = this.caseSelector;
            var emptyIds = Enumerable.Empty<int>();

            // The loader starts with no ids checked and shows rules by Name. Its query applies
            // ApplyNameSort and then ApplyRuleNameFormatting, both in descending order.
            selector
                .BindLoader<ModifierRuleDTO, ModifierRuleSource, ColumnSortConfigurator>(emptyIds, nameof(ModifierRuleDTO.Name),
                    query => query
                        .OrderBy(ApplyNameSort, ColumnSortOrder.Descending)
                        .ThenOrderBy(ApplyRuleNameFormatting, ColumnSortOrder.Descending))
                .InitializeData<ModifierRuleDTO, ModifierRuleSource>(binder => binder
                    .AddColumn<string>(r => r.Name, null, null, null, null)
                    .AddColumn<string>(r => r.Name, null, null, null, null))
                .SetSearchProperty<ModifierRuleDTO>(r => r.Id, ResourceStrings.GetString2(146595));

            // After binding, the selector is switched to its customization state. Its check text
            // is set, it is enabled, and its warning and check panel are hidden.
            this.caseSelector.ToggleCustomization();
            this.caseSelector.CheckText = ResourceStrings.GetString2(18644);
            caseSelector.Enabled = true;
            this.caseSelector.WarningVisible = false;
            this.caseSelector.CheckPanelVisible = false;
        }

        /// <summary>
        /// Adds the selector's source columns: Name twice, then StatusFormatted with a resource
        /// caption and a width fitted to its content.
        /// </summary>
        private static void ApplyNameSort(GridColumnConfigurator<ModifierRuleSource> columns)
        {
            columns
                .AddEditableColumn<string>(r => r.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(r => r.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(r => r.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Adds the same three columns as ApplyNameSort and serves as the ThenOrderBy step in
        /// InitializeData.
        /// </summary>
        private static void ApplyRuleNameFormatting(GridColumnConfigurator<ModifierRuleSource> columns)
        {
            columns
                .AddEditableColumn<string>(r => r.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(r => r.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(r => r.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// The components container is released only on an explicit dispose, and base.Dispose runs
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
