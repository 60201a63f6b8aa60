/*
 * Sets up two grids of order results for this form. Each grid starts from an empty list, builds
 * its columns through a callback, pairs a row-highlight test with a color, adds a bar item wired
 * to OnSelectResultsClick, shows the group panel and applies a default sort. All of this happens
 * in one chain of fluent calls.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using DevExpress.XtraBars;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
    using MIVITIX.Core.Shared.Enums;
    using System.Collections.Generic;
    using System;

    internal partial class OrderResultGrid : ScannerForm
    {
        private void InitializeOrderGrid(IGridView<OrderResultDTO> grid)
        {
            // The data source is an empty list, so the grid shows no rows until data is supplied
            // elsewhere. The bar item's caption is read from a resource string.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(new Action<GridColumnBuilder5<OrderResultDTO>>(AddOrderColumns))
                .SetRowHighlight(DelegateCache.Instance.HasAnyCallRule, DelegateCache.Instance.GetRedColor)
                .AddBarItem(new LISBarItem
                {
                    Name = "LoadDataInstruments",
                    Caption = ResourceStrings.GetString2(256305),
                    ClickEvent = new ItemClickEventHandler(this.OnSelectResultsClick)
                })
                .SetShowGroupPanel(true)
                .SortBy(i => i.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds six text columns in this order: Id, TestCode, TestName, CollectionSite, Status,
        /// OrderCode. Each column passes its own setup delegate from DelegateCache and otherwise
        /// the same default arguments.
        /// </summary>
        private void AddOrderColumns(GridColumnBuilder5<OrderResultDTO> columns)
        {
            columns
                .AddTextColumn(
                    i => i.Id,
                    DelegateCache.Instance.SortResultIdColumnDescending,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    s => s.TestCode,
                    DelegateCache.Instance.SetResultColumnCaption,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    s => s.TestName,
                    DelegateCache.Instance.SetResultColumnWidth200,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    s => s.CollectionSite,
                    DelegateCache.Instance.GetResultColumnEditor,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    s => s.Status,
                    DelegateCache.Instance.AlignResultTestStatusColumn,
                    null, new Func<TestStatus, string>(GetDescription), null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    i => i.OrderCode,
                    DelegateCache.Instance.SetResultColumnUnbound,
                    null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Differs from InitializeOrderGrid in three ways: columns come from ConfigureColumns3, the
        /// highlight uses the result variants of the delegates, and the default order is Sort
        /// ascending instead of Id descending. The bar item has the same name and handler in both
        /// grids.
        /// </summary>
        private void InitializeSortedOrderGrid(IGridView<OrderResultDTO> grid)
        {
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(new Action<GridColumnBuilder5<OrderResultDTO>>(ConfigureColumns3))
                .SetRowHighlight(DelegateCache.Instance.HasAnyResultCallRule, DelegateCache.Instance.GetRedResultColor)
                .AddBarItem(new LISBarItem
                {
                    Name = "LoadDataInstruments",
                    Caption = ResourceStrings.GetString2(256305),
                    ClickEvent = new ItemClickEventHandler(this.OnSelectResultsClick)
                })
                .SetShowGroupPanel(true)
                .SortBy(i => i.Sort, ColumnSortOrder.Ascending);
        }
    }
}
