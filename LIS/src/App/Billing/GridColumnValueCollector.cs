/*
 * Collects column name and value pairs from one grid row, then reports which columns share a value
 * with at least one other column.
 */
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class GridColumnValueCollector
    {
        private IList<ColumnValuePair> columnValues;
        private GridView gridView;
        private readonly int rowHandle;

        public GridColumnValueCollector(GridView view, int handle)
        {
            rowHandle = handle;
            gridView = view;
            columnValues = new List<ColumnValuePair>();
        }

        public void AddNonDefaultColumnValue<T>(string columnName)
        {
            var column = gridView.Columns[columnName];
            object result = gridView.GetRowCellValue(rowHandle, column);
            // Null, DBNull and the type's default value (0 for int, for example) are left out, so
            // empty cells never count as matches.
            if (result == null || result is System.DBNull || result.Equals(default(T)))
            {
                return;
            }

            columnValues.Add(new ColumnValuePair { ColumnName = columnName, Value = result });
        }

        public void AddColumnValue(string columnName, object value)
        {
            columnValues.Add(new ColumnValuePair { ColumnName = columnName, Value = value });
        }

        /// <summary>
        /// Values are cast to T before grouping, so every non-null value must be a T. For A=5, B=5
        /// and C=7 the result is A and B, and C is dropped because it is alone in its group.
        /// </summary>
        public string[] GetGroupedColumnNames<T>()
        {
            return columnValues.Where(c => c.Value != null)
                .GroupBy(c => (T)c.Value)
                .Select(c => new { Columns = c.Select(x => x.ColumnName).ToArray(), Count = c.Count() })
                .Where(c => c.Count > 1)
                .SelectMany(c => c.Columns).ToArray();
        }

        private struct ColumnValuePair
        {
            public string ColumnName;
            public object Value;
        }
    }
}
