/*
 * Shows billing rule audit entries in a grid that can be narrowed by action types, a date range,
 * an employee and checked billing rules. The constructor keeps an optional source filter and hands
 * _LoadFilteredGridData to LoadEntities. That callback binds each filter control to an entry
 * property, then registers _SetupGrid to add the source filter, columns and toolbar items once the
 * grid loads. InitializeData fills caseSelector with billing rules, and its checked ids feed the
 * BillingRuleId filter. The edit action gathers rule ids from the selection and opens
 * BillingRuleEditForm for all of them at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.ViewModels.Audit.BillingRules;
using LIS.Properties;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class BillingRuleAuditPanel : AuditTrailForm
    {
        /// <summary>
        /// Optional predicate from the constructor, null by default, and left unset at design time.
        /// _SetupGrid passes it to WithSourceFilter as the base restriction on which entries the
        /// grid can show.
        /// </summary>
        private readonly Expression<Func<BillingRuleAuditEntryDTO, bool>> ExpressionOptions;
        private System.ComponentModel.IContainer components;

        public override string Text => ResourceStrings.GetString2(355452);
        #region Contructor
        public BillingRuleAuditPanel(Expression<Func<BillingRuleAuditEntryDTO, bool>> expressionOptions = null)
        {
            // At design time the constructor returns early, so no filter is stored and no grid
            // loader is registered while the form is open in the designer.
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;
            ExpressionOptions = expressionOptions;
            _AddGridViewControl();
        }
        private void _AddGridViewControl()
        {
            LoadEntities<BillingRuleAuditEntryDTO, BillingRuleAuditEntryDetails, BillingRuleAuditEntryGrid>(_LoadFilteredGridData, null, false, true);
            grid.SelectionChanged += OnGridSelectionChanged;
            // Anonymous users get BarItemVisibility.Always and every other user gets Never. The
            // key passed is the same one used as the remove bar item's Name in _SetupGrid.
            grid.ApplyBarItemVisibility(!UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Never : BarItemVisibility.Always,
                                        new[] { ResourceStrings.GetString2(159656) });
        }
        #endregion

        /// <summary>
        /// Builds the Entry column text by joining resource fragments with the entry's time in
        /// local time, the user name and the rule name. Times are converted with ToLocalTime
        /// because the date filter compares them in UTC.
        /// </summary>
        private string _CellEntryFormat(BillingRuleAuditEntryGrid c)
            => ResourceStrings.GetString2(186168)
               + c.DateTime.ToLocalTime().ToString(ResourceStrings.GetString2(13978))
               + ResourceStrings.GetString2(186189)
               + c.UserName
               + ResourceStrings.GetString2(355507)
               + c.Name;

        protected override void OnEditClick(object sender, ItemClickEventArgs e)
        {
            List<int> ids = new List<int>();
            // The selected handles are copied with ToList before they are walked, and group rows
            // are expanded into their data rows.
            foreach (var rowId in grid.SelectedRowHandles.ToList())
            {
                if (grid.GridView.IsGroupRow(rowId))
                {
                    ArrayList children = new ArrayList();
                    grid.CollectGroupDataRows(grid.GridView, rowId, children);
                    foreach (var child in children)
                    {
                        // Collected children arrive wrapped in the async proxy type. Only proxies
                        // whose OriginalRow is a BillingRuleAuditEntryGrid add a rule id, and
                        // anything else is skipped.
                        if (!(child is ReadonlyThreadSafeProxyForObjectFromAnotherThread gridDetailsRow))
                            continue;
                        if (!(gridDetailsRow.OriginalRow is BillingRuleAuditEntryGrid gridRow))
                            continue;
                        ids.Add(gridRow.BillingRuleId);
                    }
                }
            }
            // Plain selected rows are added after the group children, so one rule can show up
            // twice. For example, rule 7 selected both inside a group and as a row gives [7, 7],
            // and the Distinct call below reduces this to [7].
            ids.AddRange(grid.GetSelectedEntities<BillingRuleAuditEntryGrid>().Select(c => c.BillingRuleId).ToList());

            // With nothing selected, no splash screen or dialog is shown.
            if (!ids.Any())
                return;
            ids = ids.Distinct().ToList();

            // The splash locks the parent while BillingRuleEditForm is built. It is closed before
            // the dialog opens, because a modal dialog would otherwise sit behind it.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var frm = new BillingRuleEditForm(ids))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frm, this);
                // The grid is refreshed only when the edit form reports a change. Cancelling the
                // dialog leaves the grid as it was.
                if (frm.Updated)
                    grid.ShowReportPreview();
            }
        }

        protected override void UpdateButtonStates()
        {
            // Before the grid view exists there is nothing to update, so the base update is
            // skipped as well.
            if (!grid.HasGridView)
                return;
            // The flag is true only when a row handle is selected and HasSelectedRows2(false) also
            // holds. The key passed is the edit bar item's Name.
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Any() && grid.HasSelectedRows2(false),
                                   new[] { ResourceStrings.GetString2(160530) });
            base.UpdateButtonStates();
        }

        protected override void InitializeData()
        {
            // Binds caseSelector to billing rules with no ids preselected, ordered by _OrderRules
            // and searchable by Id. Its checked ids later feed the BillingRuleId filter.
            caseSelector.BindLoader<BillingRuleDTO, BillingRuleSource, BillingRuleEditForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(118142), _OrderRules)
                        .InitializeData<BillingRuleDTO, BillingRuleSource>(binder => binder.AddColumn(x => x.Name, null, null, null, null)
                                                                                           .AddColumn(x => x.Name, null, null, null, null))
                        .SetSearchProperty<BillingRuleDTO>(x => x.Id, ResourceStrings.GetString2(146595));
            caseSelector.ToggleCustomization();
            // The check text reuses the key of the loader title above, and the warning and check
            // panel are hidden.
            caseSelector.CheckText = ResourceStrings.GetString2(118142);
            caseSelector.Enabled = true;
            caseSelector.WarningVisible = false;
            caseSelector.CheckPanelVisible = false;
        }

        /// <summary>
        /// Sorts the rule query in descending order on the columns described by _AddRuleColumns,
        /// first as the primary order and then as the secondary order.
        /// </summary>
        private static void _OrderRules(IDtoQuery<BillingRuleDTO, BillingRuleSource> query)
        {
            query.OrderBy(_AddRuleColumns, ColumnSortOrder.Descending)
                 .ThenOrderBy(_AddRuleColumns, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Describes the rule columns: two Name columns, then StatusFormatted with its own caption,
        /// sized to the widest content.
        /// </summary>
        private static void _AddRuleColumns(GridColumnConfigurator<BillingRuleSource> columns)
        {
            columns.AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.StatusFormatted,
                                      column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                                      null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Binds the filters. The Type filter takes the checked ActionType values of the combo.
        /// Each date editor is converted to UTC, and an empty editor becomes
        /// DateTimeSqlRange.MinValue. The UserName filter takes the chosen employee's Username, or
        /// an empty string when no EmployeeDto is chosen. The BillingRuleId filter takes the rule
        /// ids checked in caseSelector.
        /// </summary>
        private void _LoadFilteredGridData(EntityEditor2<BillingRuleAuditEntryDTO, BillingRuleAuditEntryDetails, BillingRuleAuditEntryGrid> editor)
        {
            editor.BindEach<ActionType, CheckedComboBoxEdit>(c => c.Type,
                                                            actionTypeCombo,
                                                            cmb => cmb.Properties.Items.GetCheckedValues().ConvertAll(x => (ActionType)x))
                  .BindRange<DateTime, DateTimeSelector>(c => c.DateTime,
                                                         dateRangeFilter.StartEditor,
                                                         dateRangeFilter.EndEditor,
                                                         selector => selector.Value.HasValue ? selector.Value.Value.ToUniversalTime() : DateTimeSqlRange.MinValue,
                                                         "",
                                                         "")
                  .BindControl<string, SearchLookUpControl>(c => c.UserName,
                                                            employeeLookup,
                                                            lookUp => lookUp.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty,
                                                            null)
                  .BindEach<int, RelationSelector>(c => c.BillingRuleId,
                                                   caseSelector,
                                                   selector => selector.CheckedIds)
                  .AddGridLoaded(_SetupGrid);
        }

        /// <summary>
        /// Applies ExpressionOptions first, then adds the columns. Entry is sorted descending,
        /// formatted by _CellEntryFormat and used as the grid status path. DateTime is shown in
        /// local time, followed by UserName and Type. The edit item's Name matches the key toggled
        /// in UpdateButtonStates, and the remove item's Name matches the key hidden in
        /// _AddGridViewControl.
        /// </summary>
        private void _SetupGrid(EntityGridController<BillingRuleAuditEntryDTO, BillingRuleAuditEntryGrid> gridController)
        {
            gridController.WithSourceFilter(ExpressionOptions)
                          .AddColumn(c => c.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending), null, null, _CellEntryFormat, false, Priority2.None, null, false)
                          .SetGridStatus(ExpressionHelper.GetExpressionPath<BillingRuleAuditEntryGrid, string>(c => c.Entry), 0)
                          .AddColumn(c => c.DateTime,
                                     column => column.WithCaption(ResourceStrings.GetString2(395433)),
                                     null,
                                     value => value.ToLocalTime().ToString(ResourceStrings.GetString2(393068)),
                                     null, false, Priority2.None, null, false)
                          .AddColumn(c => c.UserName, column => column.WithCaption(ResourceStrings.GetString2(160123)), null, null, null, false, Priority2.None, null, false)
                          .AddColumn(c => c.Type, column => column.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, false, Priority2.None, null, false)
                          .AddBarItem(new LISBarItem
                          {
                              Name = ResourceStrings.GetString2(160530),
                              Caption = ResourceStrings.GetString2(161678),
                              Image = Resources.edit_oclimg16,
                              ClickEvent = OnEditClick
                          })
                          .AddBarItem(new LISBarItem()
                          {
                              Name = ResourceStrings.GetString2(159720),
                              Caption = ResourceStrings.GetString2(159895),
                              Image = Resources.info_icon_16,
                              ClickEvent = OnViewChangesClick
                          })
                          .AddBarItem(new LISBarItem()
                          {
                              Name = ResourceStrings.GetString2(162518),
                              Caption = ResourceStrings.GetString2(186313),
                              Children = new List<LISBarItem>()
                              {
                                  new LISBarItem()
                                  {
                                      // BeginGroup sets the documents entry apart as the start of
                                      // a group inside the parent item's children.
                                      Name = ResourceStrings.GetString2(160034),
                                      Caption = ResourceStrings.GetString2(16329),
                                      Image = Resources.Attachment,
                                      ClickEvent = OnManageDocumentsClick,
                                      BeginGroup = true
                                  },
                                  new LISBarItem()
                                  {
                                      Name = ResourceStrings.GetString2(160009),
                                      Caption = ResourceStrings.GetString2(15981),
                                      Image = Resources.Cases,
                                      ClickEvent = OnManageCasesClick
                                  },
                              }
                          })
                          .AddBarItem(new LISBarItem()
                          {
                              Name = ResourceStrings.GetString2(159656),
                              Caption = ResourceStrings.GetString2(186428),
                              Image = Resources.remove,
                              ClickEvent = OnRemoveClick
                          });
        }

        #region disposse implementation

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional call covers the case where no component container was ever
                // created.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
