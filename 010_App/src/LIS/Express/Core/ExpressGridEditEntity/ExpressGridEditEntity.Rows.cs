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

        public void SelectRow(int rowHandle)
        {
            this.gridView.SelectRow(rowHandle);
        }
    }
}
