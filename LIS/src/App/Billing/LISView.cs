/*
 * Collects the values of the selected grid rows and declares the delegate and event-argument types
 * that the grid panel uses. GetSelectedIdsAsync decides whether the whole visible id set can be
 * returned as it is. If it cannot, it falls back to GetSelectedIdListAsync, which reads one cell
 * per selected data row.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using LIS.Express.Core.Extensions;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class GridExportPanel : XtraUserControl
    {
        /// <summary>
        /// Pairs a grid column with the fixed style to apply to it; both fields are set once in the
        /// constructor.
        /// </summary>
        private class ColumnFixInfo
        {
            public readonly FixedStyle Style;
            public readonly GridColumn Column;

            public ColumnFixInfo(GridColumn column, FixedStyle style)
            {
                this.Column = column;
                this.Style = style;
            }
        }

        /// <summary>
        /// The type argument only constrains callers to LISDTO types; the row comes back untyped
        /// from the view.
        /// </summary>
        private object GetTypedRow<TDto>(int rowHandle) where TDto : LISDTO => gridView.GetRow(rowHandle);
        private object ReadTypedRow<TDto>(int rowHandle) where TDto : LISDTO => gridView.GetRow(rowHandle);
        private object GetRowAt(int rowHandle) => gridView.GetRow(rowHandle);
        /// <summary>
        /// Serves as the predicate that counts selected data rows in GetSelectedIdsAsync.
        /// </summary>
        private bool IsDataRowAt(int rowHandle) => gridView.IsDataRow(rowHandle);
        private bool CheckDataRowAt(int rowHandle) => gridView.IsDataRow(rowHandle);

        public async Task<IEnumerable<int>> GetSelectedIdsAsync()
        {
            // When every data row is selected, the ids come from dataSource.VisibleRowIds instead of
            // being read cell by cell, which skips one awaited read per row. Only selected data
            // rows are counted, so a group row inside the selection cannot make the counts match.
            if (gridView.DataRowCount == gridView.GetSelectedRows().Count(IsDataRowAt))
            {
                return dataSource.VisibleRowIds;
            }

            // Reached when only part of the data rows is selected, so each selected row's cell has
            // to be read.
            var selectedIds = await GetSelectedIdListAsync();
            return selectedIds;
        }

        public async Task<IList<int>> GetSelectedIdListAsync()
        {
            var view = gridView;
            var selectedCount = view.SelectedRowsCount;
            // The capacity comes from the full selection count, so it can exceed the final size
            // once group rows are dropped.
            var values = new List<object>(selectedCount);
            // Negative handles are group rows, so a selection of handles -1, 0 and 3 reads only
            // rows 0 and 3.
            var rowHandles = view.GetSelectedRows().Where(index => index >= 0);
            foreach (var rowHandle in rowHandles)
            {
                // Each read is awaited before the next one starts, so the ids keep the order of
                // the selection.
                var value = await view.GetRowCellValueAsync<int>(rowHandle, ResourceStrings.GetString2(82514));
                values.Add(value);
            }

            // Each stored value is unboxed back to int.
            return values.Cast<int>().ToList();
        }

        /// <summary>
        /// Signatures for the handlers that the panel's events use.
        /// </summary>
        internal delegate void ActionCompletedHandler(object sender, SelectedValueEventArgs args);

        internal delegate void ReportRequestedHandler(object sender, EventArgs args);

        internal delegate void ColumnProvider(object sender, StateChangedEventArgs e);

        internal delegate void SelectionChangedHandler(object sender, SelectedRowsEventArgs args);

        internal delegate void CancelRowHandler(object sender, CancelEventArgs args);

        internal delegate void DataBinder(object sender, EventArgs e);

        internal delegate void ColumnActionHandler(CellKeyEventArgs args);

        internal delegate void EngineEventHandler(object sender, EngineEventArgs e);

        internal delegate void DataLoadedHandler(object sender, EventArgs args);

        internal delegate bool CellRenderer(object sender, EventArgs e);

        internal delegate bool RowValidateHandler(object sender, EventArgs e);
    }

    internal class EngineEventArgs : EventArgs
    {
        public EngineEventArgs(IGridViewController engine) => Engine = engine;
        /// <summary>
        /// Holds the controller passed to the constructor.
        /// </summary>
        private IGridViewController Engine { set; get; }
    }
}
