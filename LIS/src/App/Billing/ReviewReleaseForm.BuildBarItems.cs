/*
 * Sets up the order-results grid on the review and release form. It binds an empty list, applies
 * the column filters and adds four captioned toolbar items, each wired to its own report click
 * handler. It then shows the group panel and sorts rows ascending by their Sort value.
 */
using System.Collections.Generic;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using LIS.Express.Core.BarItems;
using DevExpress.XtraBars;
using DevExpress.Data;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Each call in the chain works on what the previous call returns, so the steps run in the
        /// order written, with the grouping and sort applied last.
        /// </summary>
        private void BuildBarItems(IGridView<OrderResultDTO> grid)
        {
            // The grid starts bound to a new empty list, so it shows no rows at this point.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(BuildColumnFilters)
                .AddBarItem(new LISBarItem
                {
                    Name = firstBarItemName,
                    Caption = ResourceStrings.GetString2(211449),
                    ClickEvent = OnReportItemSevenClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = secondBarItemName,
                    Caption = ResourceStrings.GetString2(211466),
                    ClickEvent = OnReportItemNineClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = thirdBarItemName,
                    Caption = ResourceStrings.GetString2(211497),
                    ClickEvent = OnReportItemElevenClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(210158),
                    Caption = ResourceStrings.GetString2(211512),
                    ClickEvent = OnReportItemFourClick
                })
                .SetShowGroupPanel(true)
                .SortBy((s) => s.Sort, ColumnSortOrder.Ascending);
        }
    }
}
