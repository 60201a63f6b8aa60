/*
 * Sets up two order-result grid views for the report transmitter. Each setup binds an empty list
 * of OrderResultDTO, builds the columns, sets a row-highlight rule from DelegateCache, shows the
 * group panel and applies an initial sort. The two setups differ in their column builder,
 * highlight rule and sort key.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReportTransmitter
    {
        /// <summary>
        /// Columns come from BuildColumns and rows are highlighted by HasReleasedDateText. Rows
        /// sort ascending on Sort, so a row with Sort 1 comes before one with Sort 2.
        /// </summary>
        private void ConfigureDefaultSort(IGridView<OrderResultDTO> gridEntity)
        {
            gridEntity.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(BuildColumns)
                .SetRowHighlight(DelegateCache.Instance.HasReleasedDateText, null)
                .SetShowGroupPanel(true)
                .SortBy(resultDTO => resultDTO.Sort, ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// Rows are highlighted by CanShowReleasedDate and sort descending on Id, so Id 42 appears
        /// above Id 17.
        /// </summary>
        private void ConfigureOrderGrid(IGridView<OrderResultDTO> gridEntity)
        {
            gridEntity
                .SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(AddOrderColumns)
                .SetRowHighlight(DelegateCache.Instance.CanShowReleasedDate, null)
                .SetShowGroupPanel(true)
                .SortBy(resultDTO => resultDTO.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// The order of the chained calls sets the column order. Every column gets its own
        /// DelegateCache callback and otherwise the same nulls, false and Priority2.None.
        /// </summary>
        private void AddOrderColumns(GridColumnBuilder5<OrderResultDTO> columns)
        {
            columns
                .AddTextColumn<int>(x => x.Id, DelegateCache.Instance.SortResultNumberColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.TestCode, DelegateCache.Instance.BindResultNameColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.TestName, DelegateCache.Instance.LimitResultNameLength, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.CollectionSite, DelegateCache.Instance.BindResultCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<TestStatus>(x => x.Status, DelegateCache.Instance.AlignTestStatusColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.OrderCode, DelegateCache.Instance.ConfigureResultNotesColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<DateTime?>(x => x.ReleasedDate, DelegateCache.Instance.ConfigureReleasedDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.ReleasedDateFormatted, DelegateCache.Instance.BindResultLabelColumn, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
