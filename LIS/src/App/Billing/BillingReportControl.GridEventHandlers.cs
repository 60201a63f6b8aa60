/*
 * Event handlers and helpers for a paged grid report control. The layout radio is mapped to a
 * status filter that is passed to Engine. Toolbar buttons are enabled from the current selection
 * and the rows on screen, and the grid is exported to xlsx (or Engine does the export while
 * loading). Selected rows are restyled, column header menus get column-fixing items, and several
 * events are forwarded to subscribers. Engine holds the selected row ids and the status, so most
 * handlers read gridView state and then either change the view or call Engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using LIS.Express.Core.GridEditEntities;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.LIS.Logging.NLog;

#nullable enable

namespace App.Billing
{
    internal partial class BillingReportControl : XtraUserControl
    {
        /// <summary>
        /// The data source must be an IEnumerable&lt;LISEntity&gt;; any other type makes the cast
        /// null and Select throws. The ids are read lazily, when the result is enumerated.
        /// </summary>
        private IEnumerable<int> GetEntityIds()
        {
            return (gridView.DataSource as IEnumerable<LISEntity>)!
                .Select(entity => entity.Id);
        }
        /// <summary>
        /// With PageSize 100: 0 returns false with no message, 150 shows the alert (formatted with
        /// PageSize) and returns false, and 50 returns true.
        /// </summary>
        private bool ValidatePageSize(int pageSize)
        {
            if (pageSize < 1)
            {
                return false;
            }

            if (pageSize > PageSize)
            {
                MessageDialogs.ShowMessage(
                    () => Resources.MaxPageSizeAlert,
                    ReviewStage.Draft,
                    MessageBoxButtons.OK,
                    "",
                    ParentForm,
                    PageSize);
                return false;
            }

            return true;
        }
        /// <summary>
        /// The item is checked when the column already has this fixed style. Its Tag carries the
        /// column and style, which OnFixedMenuClick reads to apply them.
        /// </summary>
        private DXMenuCheckItem CreateFixedMenuItem(string caption, GridColumn column, FixedStyle fixedStyle) => new(caption, column.Fixed == fixedStyle, null!, OnFixedMenuClick) { Tag = new ColumnFixing(column, fixedStyle) };
        private void UpdateButtonState(int selectedCount)
        {
            // Handle of the last row laid out on screen, or null when the view has no row info or
            // is not a GridViewInfo.
            int? lastVisibleRowHandle = (gridView.GetViewInfo() as GridViewInfo)?.RowsInfo.Any() == true ? ((gridView.GetViewInfo() as GridViewInfo)?.RowsInfo.Last().RowHandle) : null;
            // Cancel is disabled when no rows are on screen or the last visible row is selected;
            // OnMoveDown uses the same test.
            cancelButton.Enabled = lastVisibleRowHandle.HasValue && !gridView.GetSelectedRows().Contains(lastVisibleRowHandle.Value);
            // Export is disabled while row handle 0 is selected, matching the check in OnMoveUp.
            exportButton.Enabled = !gridView.GetSelectedRows().Contains(0);
            layoutEditItem.EditValue = selectedCount.ToString();

            bool hasSelection = selectedCount > 0;
            printButton.Enabled = hasSelection;
            saveButton.Enabled = hasSelection;

            exportRequested?.Invoke(gridControl, new SelectedRowsEventArgs(selectedCount));
        }
        private void SyncLabel(object sender, ColumnDescriptor descriptor)
        {
            searchEdit.Text = descriptor.Text;
            searchEdit.Visible = descriptor.Visible;
        }
        private void ReadSelectionCounts()
        {
            _ = gridView.SelectedRowsCount;
            _ = gridView.RowCount;
        }
        private void Placeholder()
        {
        }
        /// <summary>
        /// Scrolling with the wheel closes an open cell editor, so the edited value does not
        /// scroll away from its row.
        /// </summary>
        private void CloseEditor2(object sender, MouseEventArgs e)
        {
            gridView.CloseEditor();
        }
        /// <summary>
        /// Each call adds the handlers again, so calling this twice makes every event run its
        /// handler twice.
        /// </summary>
        private void WireEvents()
        {
            layoutRadio.SelectedIndexChanged += new EventHandler(HandleRefresh);
            gridView.MouseWheel += CloseEditor2;
        }
        private void ApplyStatusFilter()
        {
            // Index 0 gives Active and 1 gives Inactive. Any other index, including -1 when
            // nothing is chosen, keeps Both.
            EntityStatus status = EntityStatus.Both;
            if (layoutRadio.SelectedIndex == 0)
                status = EntityStatus.Active;
            else if (layoutRadio.SelectedIndex == 1)
                status = EntityStatus.Inactive;

            Engine.SetStatus(status);
        }
        private void SetNavigatorHints()
        {
            navigator.Buttons.First.Hint = LocalizedStrings.GridEntitiesFirstPageButton;
            navigator.Buttons.Last.Hint = LocalizedStrings.GridEntitiesLastPageButton;
            navigator.Buttons.Next.Hint = LocalizedStrings.GridEntitiesNextPageButton;
            navigator.Buttons.Prev.Hint = LocalizedStrings.GridEntitiesPreviousPageButton;
            // NextPage and PrevPage reuse the single-row Next and Previous hints.
            navigator.Buttons.NextPage.Hint = LocalizedStrings.GridEntitiesNextPageButton;
            navigator.Buttons.PrevPage.Hint = LocalizedStrings.GridEntitiesPreviousPageButton;
        }
        private void ExportToFile(object sender, ItemClickEventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new())
            {
                saveFileDialog.Filter = ResourceStrings.GetString2(168457);

                if (saveFileDialog.ShowDialog() == DialogResult.Cancel) return;

                string fileName = saveFileDialog.FileName;

                // While loading, Engine writes the selected row ids to the file and the grid
                // export below is skipped.
                if (isLoading)
                {
                    Engine.ExportToFile(ParentForm, Engine.SelectedRowIds, fileName);
                    return;
                }

                // Limits the output to the selected rows when there are any, and to all rows
                // otherwise.
                gridView.OptionsPrint.PrintSelectedRowsOnly = gridView.SelectedRowsCount > 0;

                // When the shared xlsxExportOptions exists, the formula mode is set on that object
                // and stays set for later exports.
                XlsxExportOptionsEx options = xlsxExportOptions ?? new XlsxExportOptionsEx();
                options.UnboundExpressionExportMode = DevExpress.Export.UnboundExpressionExportMode.AsFormula;

                try
                {
                    gridControl.ExportToXlsx(fileName, options);
                }
                catch (System.IO.IOException ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    MessageDialogs.ShowMessage(
                        Resources.OpenFileError,
                        ReviewStage.Submitted,
                        MessageBoxButtons.OK,
                        "",
                        ParentForm);
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                }
            }
        }
        private void OnMoveDown(object sender, EventArgs e)
        {
            // When pageSelectionAction is set, the handler never reaches MoveDown. It stops if the
            // last visible row is selected, and otherwise passes a copy of the selected ids, or an
            // empty list when Engine or its ids are null.
            if (pageSelectionAction != null)
            {
                int? lastVisibleRowHandle = (gridView.GetViewInfo() as GridViewInfo)?.RowsInfo.Any() == true ? ((gridView.GetViewInfo() as GridViewInfo)?.RowsInfo.Last().RowHandle) : null;
                if (lastVisibleRowHandle.HasValue)
                {
                    if (gridView.GetSelectedRows().Contains(lastVisibleRowHandle.Value)) return;
                }

                pageSelectionAction?.Invoke(Engine?.SelectedRowIds?.ToList() ?? new List<int>());
                return;
            }

            // With no page action set and an Engine that is not IGridIndexable, nothing happens.
            if (Engine is IGridIndexable indexable) indexable.MoveDown();
        }
        private void OnMoveUp(object sender, EventArgs e)
        {
            if (rowSelectionAction != null)
            {
                // Mirrors OnMoveDown, but the guard is row handle 0 being selected instead of the
                // last visible row.
                if (gridView.GetSelectedRows().Contains(0)) return;
                rowSelectionAction?.Invoke(Engine?.SelectedRowIds?.ToList() ?? new List<int>());
                return;
            }

            if (Engine is IGridIndexable indexable) indexable.MoveUp();
        }
        private void ResetGridState(object sender, ItemClickEventArgs e)
        {
            // Grouping, selection, filters, column errors and sorting are cleared before Engine
            // expands all rows. The status filter is then taken again from the radio and listeners
            // are notified.
            gridView.ClearGrouping();
            gridView.ClearSelection();
            gridView.ClearColumnsFilter();
            gridView.ClearColumnErrors();
            gridView.ClearSorting();

            Engine.ExpandAll();

            ApplyStatusFilter();
            OnChanged();
        }
        private void OnPrimaryActionClick(object sender, ItemClickEventArgs e)
        {
            Engine.SaveLayout();
        }
        private void OnSecondaryActionClick(object sender, ItemClickEventArgs e)
        {
            Engine.ResetColumns();
        }
        private void OnResetClick(object sender, ItemClickEventArgs e)
        {
            // Both handlers receive null for their argument.
            ShowStatusForm(null!);
            CloseGridStatus(null!);
        }
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled; every other key falls through to the grid's normal handling.
            if (e.KeyCode != Keys.Return) return;

            if (gridView.IsLastRow)
            {
                gridView.CloseEditor();

                // If the editor value posts, the row is committed; otherwise the row's pending
                // changes are discarded.
                if (gridView.PostEditor())
                {
                    bool updated = gridView.UpdateCurrentRow();
                }
                else
                {
                    gridView.CancelUpdateCurrentRow();
                }
            }
            else
            {
                // On any row but the last, Enter moves focus to the next row instead of
                // committing.
                gridView.MoveNext();
            }
        }
        private void OnEnableClick(object sender, EventArgs e)
        {
            selectionChanged?.Invoke(sender, e);
            printButton.Enabled = true;
        }
        private void OnDisableClick(object sender, EventArgs e)
        {
            dataRefreshed?.Invoke(sender, e);
            printButton.Enabled = false;
        }
        private void OnCustomColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Fills an unbound column by looking up SummaryResults. A row that is not loaded yet
            // is requested and its value left unset for now. A null or DBNull source value also
            // leaves it unset.
            if (e.Column.FieldName == ResourceStrings.GetString2(135036))
            {
                int rowHandle = gridView.GetRowHandle(e.ListSourceRowIndex);
                if (!gridView.IsRowLoaded(rowHandle))
                {
                    gridView.LoadRow(rowHandle);
                    return;
                }

                object? rawValue = gridView.GetListSourceRowCellValue(e.ListSourceRowIndex, ResourceStrings.GetString2(82514));
                if (rawValue is null or DBNull) return;
                string value = rawValue.ToString();

                if (e.IsGetData)
                {
                    // The source value is converted to an int index, so a stored "3" yields
                    // SummaryResults[3]. Sets (when IsGetData is false) are ignored.
                    e.Value = SummaryResults[Convert.ToInt32(value)];
                }
            }
        }
        private void OnSelectionCleared(object sender, EventArgs e)
        {
            // Once nothing is selected, focus returns to the first row (handle 0).
            if (gridView.SelectedRowsCount == 0)
            {
                gridView.FocusedRowHandle = 0;
            }
        }
        private void OnRowStyle(object sender, RowStyleEventArgs e)
        {
            // Selected styling applies only when the sender is a CustomGridView2; other views fall
            // through to the unselected styling.
            if ((sender as CustomGridView2) is CustomGridView2 view)
            {
                if (view.IsRowSelected(e.RowHandle))
                {
                    int parentRowHandle = view.GetParentRowHandle(e.RowHandle);
                    // A data row under a group row gets LightSkyBlue when that group is also
                    // selected. Every other selected row gets the darker blue.
                    e.Appearance.BackColor = (
                        !view.IsGroupRow(e.RowHandle) &&
                        view.IsGroupRow(parentRowHandle)) ?
                        view.IsRowSelected(parentRowHandle) ? Color.LightSkyBlue : Color.FromArgb(1, 129, 196) : Color.FromArgb(1, 129, 196);
                    e.Appearance.ForeColor = Color.White;
                    // HighPriority makes these colours win over the view's own selection
                    // appearance.
                    e.HighPriority = true;
                    return;
                }
            }

            if (gridView.IsGroupRow(e.RowHandle)) e.Appearance.ForeColor = Color.Black;

            // Unselected rows get white at alpha 150, a semi-transparent background; group rows
            // also get black text.
            e.Appearance.BackColor = Color.FromArgb(150, Color.White);
        }
        private void OnRowClick(object sender, RowClickEventArgs e)
        {
            if (!(sender is GridView view)) return;

            // BeginUpdate and EndUpdate batch the selection changes so the view repaints once.
            view.BeginUpdate();

            bool isSelected = view.IsRowSelected(e.RowHandle);
            // Only group rows (negative handles) spread their state: every row CollectUniqueRows
            // gathers is selected or unselected to match the clicked group. Clicking a data row
            // changes nothing here.
            if (e.RowHandle < 0)
            {
                ArrayList rows = new();
                CollectUniqueRows(view, e.RowHandle, rows);
                foreach (object row in rows)
                {
                    if (isSelected)
                        view.SelectRow((int)row);
                    else
                        view.UnselectRow((int)row);
                }
            }

            view.EndUpdate();
        }
        private void OnDigitKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar))
            {
                // Digits, Backspace and Space pass through; any other character is marked handled
                // and so discarded.
                if (e.KeyChar != (char)Keys.Back && e.KeyChar != (char)Keys.Space)
                {
                    e.Handled = true;
                }
            }
        }
        private void OnForwardedEvent(object sender, EngineEventArgs3 e)
        {
            printRequested?.Invoke(sender, e);
        }
        private void OnFixedMenuClick(object sender, EventArgs e)
        {
            // Menu items without a ColumnFixing tag are ignored.
            if (!((sender as DXMenuItem)!.Tag is ColumnFixing fixing)) return;

            fixing.Column.Fixed = fixing.FixedStyle;
        }
        private void OnResize(object sender, EventArgs e)
        {
            // The footer is 126 px when the control is narrower than 500 px; at exactly 500 or
            // wider it is 188 px.
            if (Width < 500)
            {
                footerPanel.Width = 126;
            }
            else
            {
                footerPanel.Width = 188;
            }
        }
        private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only column header menus that belong to a column get the three fixing items (none,
            // left, right); the one matching the column's current style appears checked.
            if (e.MenuType == GridMenuType.Column)
            {
                if (e.Menu is GridViewColumnMenu menu && menu.Column is not null)
                {
                    int notFixedIndex = menu.Items.Add(CreateFixedMenuItem(LIS.Properties.Resources.NotFixed, menu.Column, FixedStyle.None));
                    int fixedLeftIndex = menu.Items.Add(CreateFixedMenuItem(LIS.Properties.Resources.FixedLeft, menu.Column, FixedStyle.Left));
                    int fixedRightIndex = menu.Items.Add(CreateFixedMenuItem(LIS.Properties.Resources.FixedRight, menu.Column, FixedStyle.Right));
                }
            }
        }
        private void OnPaint(object sender, PaintEventArgs e)
        {
        }
    }
}
