/*
 * Gathers cell values from one grid row, or supplied directly, and reports which columns hold the
 * same value. Callers add cells first through AddCellFromGrid or AddCell, then call
 * GetDuplicateColumns. Entries build up in one list for the finder's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class DuplicateFinder
    {
        private readonly int _rowHandle;
        private readonly IList<CellEntry> _selection;
        private readonly CustomGridView2 _view;

        public DuplicateFinder(CustomGridView2 view, int rowHandle)
        {
            this._rowHandle = rowHandle;
            this._view = view;
            this._selection = new List<CellEntry>();
        }

        public void AddCellFromGrid<TValue>(string fieldName)
        {
            var column = this._view.Columns[fieldName];
            var value = _view.GetRowCellValue(this._rowHandle, column);
            if (value != null)
            {
                // Values equal to TValue's default, such as 0 for int, are skipped, so blank-like
                // cells never count as duplicates.
                if (!value.Equals(default(TValue)))
                {
                    this._selection.Add(new CellEntry {ColumnName = fieldName, Value = value} );
                }
            }
        }
        /// <summary>
        /// Unlike AddCellFromGrid, this stores the value unfiltered, including defaults.
        /// </summary>
        public void AddCell(string fieldName, object value)
        {
            this._selection.Add(new CellEntry { ColumnName = fieldName, Value = value });
        }

        public string[] GetDuplicateColumns<TValue>()
        {
            // Example: A=5, B=5, C=7 gives ["A","B"]; a stored value that is not a TValue makes
            // the cast throw here.
            return (from gr in (from si in this._selection where si.Value != null select si).GroupBy(value => (TValue)value.Value) // group by value
                    select new { Columns = gr.Select(q => q.ColumnName).ToArray(), Count = gr.Count() } // select list of columns
                    into gr2 where gr2.Count > 1 // filter grouping with more than one records
                    from s in gr2.Columns // flatten the column lists
                    select s).ToArray();
        }
        private struct CellEntry
        {
            public string ColumnName;
            public object Value;
        }
    }
}
