using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    internal partial class EntityGrid<TEntity, TDTO>
    {
        /// <summary>
        /// Setup of the status column added when the grid has none: sorted ascending, with its
        /// own column filter off because the status filter is set through the editor.
        /// </summary>
        private static void SortAscendingNoFilter(GridColumnBuilder2<TDTO, bool> column)
        {
            column.WithSortOrder(ColumnSortOrder.Ascending).WithAllowFilter(false);
        }

        /// <summary>
        /// Setup of the id column added when the grid has none: newest (highest id) first.
        /// </summary>
        private static void SortDescendingByKey(GridColumnBuilder2<TDTO, int> column)
        {
            column.WithSortOrder(ColumnSortOrder.Descending);
        }
    }
}
