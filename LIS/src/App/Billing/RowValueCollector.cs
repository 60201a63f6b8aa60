/*
 * Gathers named cell values from one row of a grid view and reports which of those columns hold
 * equal values. Values are either read from the grid at the row given to the constructor, skipping
 * null and default ones, or passed in directly, and GetDuplicateColumns works over everything
 * added so far.
 */
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    /// <summary>
    /// Содержит готовые процедуры для работы с элеметами управления
    /// </summary>
    internal class RowValueCollector
    {
        #region Fields

        private readonly int _currentRow;
        private readonly IList<ColumnValue> _values;
        private readonly CustomGridView2 _gridView;

        #endregion

        #region Constructors

        public RowValueCollector(CustomGridView2 gridView, int currentRow)
        {
            _currentRow = currentRow;
            _gridView = gridView;
            _values = new List<ColumnValue>();
        }

        #endregion

        #region Public Methods

        public void AddNonDefaultCell<TData>(string columnName)
        {
            var column = _gridView.Columns[columnName];
            var value = _gridView.GetRowCellValue(_currentRow, column);
            // A value equal to its type's default is skipped: for TData int a boxed 0 is dropped,
            // but a boxed long 0 is kept because Equals compares boxed values of different types
            // as unequal.
            if (value != null && !value.Equals(default(TData)))
            {
                _values.Add(new ColumnValue { ColumnName = columnName, Value = value });
            }
        }

        public void AddCell(string columnName, object value)
        {
            _values.Add(new ColumnValue { ColumnName = columnName, Value = value });
        }

        /// <summary>
        /// Получаем перечень столбцов, значения которых совпадают со значениями других столбцов
        /// </summary>
        /// <returns>Массив названий столбцов с повторяющимися значениями</returns>
        public string[] GetDuplicateColumns<TEntity>()
        {
            // Nulls are dropped, each value is cast to TEntity (a value of another type throws
            // InvalidCastException), values are grouped by equality, and every column in a group
            // of two or more is returned; for example, A=3, B=5, C=3 gives A and C.
            return _values.Where(c => c.Value != null)
                .GroupBy(p => (TEntity)p.Value)
                .Select(s => new { Columns = s.Select(t => t.ColumnName).ToArray(), Count = s.Count() })
                .Where(v => v.Count > 1)
                .SelectMany(m => m.Columns).ToArray();

        }

        #endregion

        private struct ColumnValue
        {
            public string ColumnName;
            public object Value;
        }
    }
}
