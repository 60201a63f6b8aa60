using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace App.Billing
{
    internal partial class BillingSummaryPanel : XtraUserControl
    {
        /// <summary>
        /// Sorts the rows by the given columns, in order; null (or no columns) clears the sorting,
        /// as ApplyFilter(null) clears the filter.
        /// </summary>
        public void ApplySort(IEnumerable<GridColumnSortInfo> sortInfo)
        {
            gridView.ClearSorting();
            if (sortInfo != null && sortInfo.Any())
            {
                gridView.SortInfo.AddRange(sortInfo.ToArray());
            }
        }
    }
}
