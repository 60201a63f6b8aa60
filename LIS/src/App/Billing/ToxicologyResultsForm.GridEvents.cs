/*
 * Supplies the grid event handlers and loading steps for toxicology result entry. Order results
 * are fetched through an order service, projected to order models, handed to the base form and
 * then applied to the form on the UI thread. ConfigureLoaders and ConfigureResultView build the
 * order and result grids and hook their events. CustomizeCellEditor gives the ReportAs cell an
 * editor and caches each editor in repositoryItems so later cells reuse it. The orders list is
 * shared by ResetSelection, which replaces it, and SyncRowIndexes, which walks it.
 */
using AutoMapper.QueryableExtensions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        /// <summary>
        /// Apply comment text to selected results
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyCommentsText(object sender, EventArgs e)
        {
            // Only unlocked results take the comment text; locked selected rows are left
            // unchanged.
            foreach (var res in ResultData.GetSelectedRowObjects<EditableResult>().ToList().Cast<ToxicologyResult2>().Where(x => !x.IsLocked))
            {
                // Every unlocked selected result gets the same current panel text, which replaces
                // any comments it already had.
                res.Comments = CommentPanel.CommentsText;
            }
        }

        /// <summary>
        /// Restore the source index of each order row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyncRowIndexes(object sender, EventArgs e)
        {
            // Runs on OrderData.Changed, as hooked in ConfigureLoaders, and sets each row's Index
            // back to its SourceIndex.
            foreach (var res in orders)
            {
                res.Index = res.SourceIndex;
            }
        }

        protected override void OnGridSelectionChangedAsync(object sender, SelectedRowsEventArgs e)
        {
            base.OnGridSelectionChangedAsync(sender, e);
            // With zero selected rows the clear button is disabled.
            clearButton.Enabled = e.SelectedRows > 0;
        }

        protected override void OnResultsSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            // Selected results are read and the comment state is updated before the base handler
            // runs.
            var resultsList = ResultData.GetSelectedRowObjects<ToxicologyResult2>().ToList();
            UpdateCommentState(resultsList);
            base.OnResultsSelectionChanged(sender, e); // Keep other logic in BaseClass
        }

        /// <summary>
        /// Event on cell editing , generate dropdown for list values 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomizeCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            var fieldName = e.Column.FieldName;
            // Only the ReportAs column gets a custom editor here; every other column keeps its
            // default.
            if (fieldName != ExpressionHelper.GetExpressionPath<ToxicologyResult2, string>(x => x.ReportAs)) return;//if not reported as , then bypass
            // If the sender is not a CustomGridView2, no editor is assigned.
            if (!(sender is CustomGridView2 grid)) return;
            var entity = grid.GetRow(e.RowHandle) as ToxicologyResult2;
            var dispKey = string.Empty;
            // A null row switches on null and falls to the default branch, so it gets the shared
            // read-only text editor.
            switch (entity?.ResultType)
            {
                
                case ResultType.ListValue: //list of values 
                    RepositoryItemComboBox item;
                    // The key joins the test id and the editor type name, so a test id of 42 gives
                    // "42RepositoryItemComboBox" and one combo box serves every row of that test.
                    dispKey = $"{entity.TestId}{typeof(RepositoryItemComboBox).Name}";
                    if (!repositoryItems.ContainsKey(dispKey))
                    {
                        item = new RepositoryItemComboBox()
                        {
                            DefaultBorderStyleInGrid = BorderStyles.Default
                        };
                        item.Appearance.BackColor = Color.Transparent;
                        item.Appearance.ForeColor = Color.Black;
                        item.TextEditStyle = TextEditStyles.HideTextEditor;
                        // With the dropdown never shown and the text editor hidden, a value is
                        // chosen through CommitComboSelection and not by typing or the mouse.
                        item.ShowDropDown = ShowDropDown.Never;
                        item.AllowMouseWheel = false;
                        item.KeyDown += DelegateCache2.Instance.CommitComboSelection;
                        grid.GridControl.RepositoryItems.Add(item);
                        // If the test is not in TestResults, the combo box is cached with no
                        // items.
                        if (TestResults.TryGetValue(entity.TestId, out var result))
                        {
                            var li = (from x in result.ClinicalRangesAlpha where !string.IsNullOrEmpty(x.Value) select x.Value).ToList();
                            // An empty entry comes first, followed only by the non-empty alpha
                            // clinical range values.
                            var index = item.Items.Add(string.Empty);
                            item.Items.AddRange(li.ToArray());
                          
                        }
                        // Cached so later cells of the same test reuse this item and do not add
                        // another one to the grid.
                        repositoryItems[dispKey] = item;
                    }
                    else
                        item = (RepositoryItemComboBox)repositoryItems[dispKey];
                    // The item is shared, so ReadOnly is set again on every call to follow the
                    // lock state of the row being edited.
                    item.ReadOnly = entity.IsLocked;
                    e.RepositoryItem = item;
                    return;
                default:
                   
                    break;
            }

            // One fixed key is used for all non-list rows, so they share a single text editor.
            dispKey = $"{$"DefaultControl"}{typeof(RepositoryItemTextEdit).Name}";
            if (repositoryItems.ContainsKey(dispKey))
            {
                var item = (RepositoryItemTextEdit)repositoryItems[dispKey];
                e.RepositoryItem = item;
                return;
            }
            {
                var item = new RepositoryItemTextEdit();
                item.Appearance.BackColor = Color.Transparent;
                item.Appearance.ForeColor = Color.Black;
                item.AppearanceDisabled.BackColor = Color.Transparent;
                item.AppearanceDisabled.ForeColor = Color.Black;
                item.AllowMouseWheel = false;
                // Read-only, so ReportAs cannot be typed into for results that are not list
                // values.
                item.ReadOnly = true;
                var index = grid.GridControl.RepositoryItems.Add(item);
                repositoryItems[dispKey] = item;
                e.RepositoryItem = item;
            }
        }

        protected override void ResetSelection()
        {
            // Replaces orders with an empty list, leaving SyncRowIndexes nothing to walk until it
            // is filled again.
            orders = new BindingList<EditableOrderResult>();
        }

        protected override void OnResultsLoaded(object sender, IEnumerable<OrderResultBase> results)
        {
            // Materialized once so that the base handler and the UI closure work on the same list
            // and the source is enumerated only once.
            var orderRows = results.ToList();
            base.OnResultsLoaded(sender, orderRows);
            // Order details are applied on the UI thread only after the base handler has finished.
            InvokeOnUiThread3(new ApplyOrdersClosure { Form = this, OrderRows = orderRows }.ApplyOrderDetails);
        }

        protected override List<OrderResultBase> CreateResultGroups(IEnumerable<int> ids)
        {
            // The service is disposed when the block ends, so the query has to be materialized
            // with ToList inside it.
            using (IOrderServices service = ProviderService.Create<OrderServices>())
            {
                return service.GetOrderResults(ids)
                    .ProjectTo<OrderResultModel>(LISMapper.Instance.ConfigurationProvider)
                    .Cast<OrderResultBase>()
                    .ToList();
            }
        }

        protected override void ConfigureLoaders()
        {
            OrderData.CreateEngine<EditableOrderResult>(BuildColumns);
            OrderData.FilterPanelVisible = true;
            OrderData.SearchPanelVisible = true;
            OrderData.ShowRowIndicator = true;
            OrderData.HeaderPanelVisible = true;
            OrderData.TertiaryButtonVisible = true;
            OrderData.SecondaryButtonVisible = true;
            // Export requests on the order grid go to the same handler as selection changes.
            OrderData.ExportRequested += OnGridSelectionChangedAsync;
            OrderData.Changed += SyncRowIndexes;
            OrderData.AddDataRefreshedHandler(ExportReportForSelection);
        }

        protected override void OnShown2()
        {
            filteredResults = new BindingList<ToxicologyResult2>();
        }

        private bool IsExcludedResult(ToxicologyResult2 result)
        {
            // With no selected and no filtered ids, no result is excluded.
            if (!SelectedIds.Any() && !FilteredIds.Any())
                return false;
            // A result whose worksheet is selected is kept; any other result is excluded unless
            // its test id is in FilteredIds.
            if (!SelectedIds.Contains(result.WorkSheetId))
                return !FilteredIds.Contains(result.TestId);
            return false;
        }

        protected override void ConfigureResultView()
        {
            var editor = ResultData.CreateEngine<ToxicologyResult2>(ApplyColumnBindings).WithMultiSelect(true).WithEditable(true);
            // Row style depends on IsLocked, and editor buttons are always shown.
            editor.WithRowStyle(x => x.IsLocked, null).WithShowButtonMode(ShowButtonModeEnum.ShowAlways);
            ResultData.SetItemVisibility(BarItemVisibility.Never, new[] { alertHeader });
            // The base configuration runs after the engine and item visibility have been set.
            base.ConfigureResultView();
        }
    }
}
