/*
 * Sets up the grid on ReviewReleaseForm that lists release orders. The form's releaseOrders
 * collection becomes the grid's data, BuildColumns lays out the columns, and toolbar items are
 * attached whose click handlers are other methods of this form. All of the setup is one chained
 * call sequence on the grid.
 */
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Item names and captions are looked up from ResourceStrings by numeric key. The last bar
        /// item has no click handler of its own. It groups two child items, wired to
        /// ExportSelectedOrdersItemClick and OpenSelectedDocuments.
        /// </summary>
        private void BuildReleaseOrderMenu(IGridView<ReviewReleaseOrderDTO> grid)
        {
            // The descending sort on Id puts the highest Id first, so orders with Ids 7, 12 and 9
            // display as 12, 9, 7. The group panel is shown so users can drag column headers there
            // to group rows.
            grid.SetDataSourceObject(releaseOrders)
                .ConfigureGrid(BuildColumns)
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(210373), Caption = ResourceStrings.GetString2(159609), Image = LIS.Properties.Resources.Minus, ClickEvent = RemoveSelectedOrders })
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(210516), Caption = ResourceStrings.GetString2(161678), Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = PrintResultsItemClick })
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(210469), Caption = ResourceStrings.GetString2(211321), Image = LIS.Properties.Resources.NewRequisition1, ClickEvent = OnPrintReportClick })
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(210420), Caption = ResourceStrings.GetString2(211352), ClickEvent = OnReleaseAllItemClick })
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(210561), Caption = ResourceStrings.GetString2(211385), ClickEvent = OnReleaseSelectedItemClick })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(211408),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem { Name = ResourceStrings.GetString2(210307), Caption = ResourceStrings.GetString2(15981), Image = LIS.Properties.Resources.Cases, ClickEvent = ExportSelectedOrdersItemClick },
                        new LISBarItem { Name = ResourceStrings.GetString2(210336), Caption = ResourceStrings.GetString2(16329), Image = LIS.Properties.Resources.Attachment, ClickEvent = OpenSelectedDocuments }
                    }
                })
                .SetShowGroupPanel(true)
                .SortBy<int>(order => order.Id, ColumnSortOrder.Descending);
        }
    }
}
