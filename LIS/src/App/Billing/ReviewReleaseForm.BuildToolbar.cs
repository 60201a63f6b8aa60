/*
 * Sets up a grid of microbiology order results: it binds an empty list, applies result filters,
 * adds four toolbar buttons wired to click handlers, shows the group panel and sorts rows with the
 * highest Id first.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// The calls chain fluently, so setup runs in the written order.
        /// </summary>
        private void BuildToolbar(IGridView<OrderMicrobiologyResultDTO> tool)
        {
            // The grid starts with no rows; the first three buttons take their names from fields,
            // while the fourth uses a fixed name.
            tool.SetDataSourceWithType(GridDataSourceType.List, new List<OrderMicrobiologyResultDTO>())
                .ConfigureGrid(BuildResultFilters)
                .AddBarItem(new LISBarItem()
                {
                    Name = firstBarItemName,
                    Caption = "Delete All",
                    ClickEvent = OnReportItemEightClick

                })
                .AddBarItem(new LISBarItem()
                {
                    Name = secondBarItemName,
                    Caption = "Save All",
                    ClickEvent = OnReportItemTenClick

                })
                .AddBarItem(new LISBarItem()
                {
                    Name = thirdBarItemName,
                    Caption = "Not Eval All",
                    ClickEvent = OnReportItemTwelveClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = "miReportItemSix",
                    Caption = "Report Item Six",
                    ClickEvent = OnReportItemSixClick
                })
                .SetShowGroupPanel(true)
                .SortBy(o => o.Id, ColumnSortOrder.Descending);
        }

    }
}
