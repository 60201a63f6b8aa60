/*
 * Handles the billing grid panel's selection events and toolbar clicks. Most actions are passed on
 * to the data source object, and the Changed event is raised after a reload. Selection changes
 * report the data source's selected row ids unless the last visible row is selected. Excel export
 * asks for a path and then either lets the data source write the selected ids or exports the grid
 * itself to XLSX. BindItems rebuilds the radio group choices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Export;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using MIVITIX.LIS.Logging.NLog;
using LIS.Properties;

namespace App.Billing
{
    internal partial class GridExportPanel : XtraUserControl
    {
        #region Public events

        /// <summary>
        /// Subscribers are stored in changedHandler, which OnChanged invokes.
        /// </summary>
        public event EventHandler Changed
        {
            add => changedHandler += value;
            remove => changedHandler -= value;
        }

        #endregion

        #region Public methods

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            // Holds the handle of the last row laid out in the view, and stays null when the view
            // info is not a GridViewInfo or has no rows.
            int? max = null;

            if (gridView.GetViewInfo() is GridViewInfo info && info.RowsInfo.Any())
            {
                max = info.RowsInfo.Last().RowHandle;
            }

            // For example, if the last visible handle is 12 and rows {3, 12} are selected, the
            // method returns without notifying.
            if (max.HasValue && gridView.GetSelectedRows().Contains(max.Value))
            {
                return;
            }

            // Passes a new list of the data source's selected ids, or an empty list when the data
            // source or its ids are null.
            onRowsDeselected?.Invoke(dataSource?.SelectedRowIds?.ToList() ?? new List<int>());
        }

        private void EnsureFocusedRow(object sender, EventArgs e)
        {

            // With nothing selected, focus moves to row handle 0.
            if (gridView.SelectedRowsCount == 0)
            {
                gridView.FocusedRowHandle = 0;
            }
        }

        private void SelectAllItemClick(object sender, ItemClickEventArgs e)
        {
            dataSource.ResetColumns();
        }

        private void DeselectAllItemClick(object sender, ItemClickEventArgs e)
        {
            dataSource.SaveLayout();
        }

        private void ExportToExcelClick(object sender, ItemClickEventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = Resources.GridFilter;

                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                var path = dialog.FileName;

                // When refresh is suppressed, the data source writes the selected ids itself and
                // the grid export is skipped.
                if (refreshSuppressed)
                {
                    dataSource.ExportToFile(this.ParentForm, dataSource.SelectedRowIds, path);
                    return;
                }
                // Prints only the selected rows when there are any, otherwise all rows.
                gridView.OptionsPrint.PrintSelectedRowsOnly = gridView.SelectedRowsCount > 0;
                // Reuses xlsxExportOptions when set, so the formula mode is written onto that
                // stored object.
                var options = xlsxExportOptions ?? new XlsxExportOptionsEx();
                options.UnboundExpressionExportMode = UnboundExpressionExportMode.AsFormula;

                try
                {
                    gridControl.ExportToXlsx(path, options);
                }
                catch (IOException ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    MessageDialogs.ShowMessage(Resources.OpenFileError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this.ParentForm);
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                }
            }
        }

        private void ApplySelectionModified(object sender, ItemClickEventArgs e)
        {
            dataSource?.ToggleGrouping(true);
        }

        protected virtual void OnChanged()
        {
            changedHandler?.Invoke(this, EventArgs.Empty);
        }

        private void ReloadAndNotify(object sender, ItemClickEventArgs e)
        {
            // Resets the view and applies the status before subscribers are notified.
            ResetView();
            ApplyStatusFromSelection();
            OnChanged();
        }

        private void ClearSortAndReset(object sender, ItemClickEventArgs e)
        {
            gridView.ClearSorting();
            dataSource.CollapseAll();
        }

        /// <summary>
        /// Binds item collection values to the radio group
        /// </summary>
        /// <param name="items">Item collection</param>
        internal void BindItems(IList<EnumItem> items, int index = -1)
        {
            // Clearing first keeps repeated calls from adding duplicate items.
            choiceGroup.Properties.Items.Clear();

            // Sorting descending and inserting each item at index 0 leaves ascending Value order;
            // for example, values 3, 1, 2 are inserted as 3, 2, 1 and end up as 1, 2, 3.
            foreach (var item in items.OrderByDescending(i => i.Value))
            {
                choiceGroup.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.RadioGroupItem(item.Value, item.Name));
            }

            // The default of -1 leaves no item selected.
            choiceGroup.SelectedIndex = index;
        }

        #endregion
    }
}
