using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.Core.ExpressGridEditEntity
{
    public partial class ExpressGridEditEntity
    {
        /// <summary>
        /// Re-reads the bound data source and redraws the rows, keeping the current layout.
        /// </summary>
        public void RefreshRows()
        {
            this.gridControl.RefreshDataSource();
        }

        /// <summary>
        /// Drops a pending cell edit of the current row, so rows just bound start unedited; with
        /// refresh set the rows are redrawn as well.
        /// </summary>
        public void CleanEditedRows(bool refresh)
        {
            this.gridView.CancelUpdateCurrentRow();
            if (refresh)
            {
                RefreshRows();
            }
        }

        /// <summary>
        /// Handle of the row that shows the given data object, or a negative handle when no row
        /// shows it.
        /// </summary>
        public int GetRowHandle(object row)
        {
            for (int rowHandle = 0; rowHandle < this.gridView.RowCount; rowHandle++)
            {
                if (ReferenceEquals(this.gridView.GetRow(rowHandle), row))
                    return rowHandle;
            }

            return DevExpress.XtraGrid.GridControl.InvalidRowHandle;
        }

        public bool IsRowSelected(int rowHandle)
        {
            return this.gridView.IsRowSelected(rowHandle);
        }

        private void gridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.SelectionChanged?.Invoke(this.gridView, System.EventArgs.Empty);
        }

        /// <summary>
        /// Shows the grid as busy (wait cursor, no input) while data is loading or saving.
        /// </summary>
        public void SetLoading(bool loading)
        {
            this.gridControl.UseWaitCursor = loading;
            this.gridControl.Enabled = !loading;
        }

        /// <summary>
        /// Shows (at the bottom) or hides the grid's new-item row.
        /// </summary>
        public void AllowAddNewRow(bool allow)
        {
            this.gridView.OptionsView.NewItemRowPosition = allow ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
        }

        /// <summary>
        /// Takes the mark (row selection) off the rows that show the given entries, matched by Id.
        /// </summary>
        internal void UnmarkReviewed<TDto>(IEnumerable<TDto> rows) where TDto : LISDTO
        {
            var ids = new HashSet<int>(rows.Select(row => row.Id));
            for (int rowHandle = 0; rowHandle < this.gridView.RowCount; rowHandle++)
            {
                if (this.gridView.GetRow(rowHandle) is LISDTO dto && ids.Contains(dto.Id))
                    this.gridView.UnselectRow(rowHandle);
            }
        }

        /// <summary>
        /// Shows or hides the row check boxes used for multi-select (check-box row selection).
        /// </summary>
        public void SetCheckBoxSelectionVisible(bool visible)
        {
            this.gridView.OptionsSelection.MultiSelectMode = visible ? GridMultiSelectMode.CheckBoxRowSelect : GridMultiSelectMode.RowSelect;
        }

        public void SelectRow(int rowHandle)
        {
            this.gridView.SelectRow(rowHandle);
        }
    }
}
