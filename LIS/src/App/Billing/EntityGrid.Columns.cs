using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    internal partial class EntityGrid<TEntity, TDTO>
    {
        /// <summary>
        /// Handler of the grid's row-selection notice (moved here from EntityGrid.RowClosuresOtherVersion.cs, which is
        /// out of the build).
        /// </summary>
        public delegate void SelectionChangedHandler(object sender, ColumnDescriptor args);

        /// <summary>
        /// Tooltip of a cell whose row came from the instant feedback source: the loaded row is
        /// a thread-safe proxy, so the record is read from it before the column's provider runs,
        /// as the list branch of the tooltip handler does with the list row.
        /// </summary>
        private void SetToolTipInfo(object loaded, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs evt, DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info)
        {
            TDTO row = (loaded as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow as TDTO ?? loaded as TDTO;
            string text = this.tooltipProviders[info.Column.FieldName]?.Invoke(row);
            string id = string.Format("{0} : {1}", info.RowHandle, info.Column);
            evt.Info = new DevExpress.Utils.ToolTipControlInfo(id, text);
        }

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
