/*
 * Configures the billing review form's order result grid. It binds an empty typed list, applies
 * the column setup, adds four refund and footer menu items tied to the form's click handlers,
 * shows the group panel and sorts rows ascending by Sort.
 */
using System.Collections.Generic;
using DevExpress.Data;
using LIS.Express.Core.BarItems;

namespace App.Billing {

    partial class ReviewReleaseForm : ScannerForm {

        /// <summary>
        /// The three refund items take their names from form fields, while the footer item uses a
        /// fixed name; the ampersand in each caption marks its access key.
        /// </summary>
        private void BuildGridMenu(IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO> gridView) {

            // Each chained call is made on the same grid view, and the data source starts as an
            // empty list of the same type the grid is declared for.
            gridView
                .SetDataSourceWithType(LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List, new List<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO>())
                .ConfigureGrid(ConfigureOrderResultColumns)
                .AddBarItem(new LISBarItem() {
                    Name = firstBarItemName, Caption = "Re&fund Order", ClickEvent = this.OnReportItemSevenClick
                })
                .AddBarItem(new LISBarItem() {
                    Name = secondBarItemName, Caption = "Refund Can&cel", ClickEvent = this.OnReportItemNineClick
                })
                .AddBarItem(new LISBarItem() {
                    Name = thirdBarItemName, Caption = "Refund Revers&al", ClickEvent = this.OnReportItemElevenClick
                })
                .AddBarItem(new LISBarItem() {
                    Name = "orderInquiryBillingGridMainIsFooterLeader", Caption = "I&s Footer Leader", ClickEvent = this.OnReportItemFiveClick
                })
                .SetShowGroupPanel(true)
                .SortBy(x => x.Sort, ColumnSortOrder.Ascending); // init the default sort column

        }

    }

}
