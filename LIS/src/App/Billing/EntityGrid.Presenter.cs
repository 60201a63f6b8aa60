using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace App.Billing;

// IReportHost/IGridPresenter members that no piece of EntityGrid held, written as GridEditor holds them, over
// EntityGrid's own parts.
internal partial class EntityGrid<TEntity, TDTO>
{
    void IReportHost.Reset() => Reset2();

    void IReportHost.Commit() => ResetLayout();

    void IReportHost.GoToIndex(int index) => gridView.FocusedRowHandle = index;

    /// <summary>
    /// EntityGrid's sources (instant feedback, list, table) are not navigable, so the handler never has a
    /// control to receive.
    /// </summary>
    void IReportHost.Navigate(Action<INavigatableControl> action)
    {
    }

    public GridView GetGridView() => gridView;

    public void SaveLayout() => RefreshView2();

    public void SetFocusedRow(int rowHandle) => gridView.FocusedRowHandle = rowHandle;

    /// <summary>
    /// The whole bound list (as GridEditor.GetSelectedRows3 returns it).
    /// </summary>
    public IEnumerable<TDTO> GetSelectedRows3() => GetRowList();

    IEnumerable<TDTO> IGridPresenter<TDTO>.GetChangedRows() => GetVisibleRows();

    /// <summary>
    /// Drops from a list source the rows that fail any of the filters.
    /// </summary>
    public void AddFilters(params Func<TDTO, bool>[] filters)
    {
        FilterRows(row => filters.Where(f => f != null).Any(f => !f(row)));
    }

    public void ProcessRows(Action<List<TDTO>> action)
    {
        action(GetRowList().ToList());
        gridView.RefreshData();
    }

    public void SetFieldValues(List<int> ids, string fieldName, object value)
    {
        GridColumn column = gridView.Columns[fieldName] ?? throw new Exception(fieldName + " column does not exist");
        foreach (int row in gridView.GetSelectedRows().Where(r => ids.Contains((int)gridView.GetRowCellValue(r, "Id"))))
        {
            gridView.SetRowCellValue(row, column, value);
        }
    }
}
