/*
 * Sets up the order-result grid on the review and release form. The grid starts on an empty typed
 * list and gets its columns from AddColumns, which is passed as a callback. Four toolbar items
 * each pair a caption with a click handler. The grid shows its group panel and sorts ascending by
 * Sort, a field that also has its own column.
 */
using System.Collections.Generic;

using DevExpress.Data;

using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// The empty List&lt;OrderResultDTO&gt; gives the grid a typed list source before any
        /// results are shown. Three toolbar items take their names from form fields. The print
        /// history item uses a literal name, so changing its Name string changes how that item is
        /// identified.
        /// </summary>
        private void ConfigureGrid(IGridView<OrderResultDTO> gridView)
        {
            gridView
                .SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(AddColumns)
                .AddBarItem(new LISBarItem
                {
                    Name = firstBarItemName,
                    Caption = "Test result",
                    ClickEvent = OnReportItemSevenClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = secondBarItemName,
                    Caption = "Resend result(s) to Middleware",
                    ClickEvent = OnReportItemNineClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = thirdBarItemName,
                    Caption = "Aliquot(s) worksheet",
                    ClickEvent = OnReportItemElevenClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "Print History",
                    Caption = "Print history",
                    ClickEvent = OnReportItemThreeClick
                })
                .SetShowGroupPanel(true)
                .SortBy(order => order.Sort, ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// Each column binds one OrderResultDTO property. The second argument is a per-column
        /// delegate from DelegateCache; only Unit passes null there. The fourth argument converts
        /// the value to display text, as with BoolToYesNo for Reviewed and Released.
        /// </summary>
        private void AddColumns(GridColumnBuilder5<OrderResultDTO> columns)
        {
            // Only Comments, Reviewed and Released get Priority2.Urgent; every other column gets
            // Priority2.None. All the other arguments after the converter are the same on every
            // column.
            columns
                .AddTextColumn(d => d.Id, DelegateCache.Instance.SortIdColumnDescending,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.TestCode, DelegateCache.Instance.ResolveTitleColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.TestName, DelegateCache.Instance.SetTitleColumnWidth,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.ReportAs, DelegateCache.Instance.TouchLabelColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.Unit, null,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.Comments, DelegateCache.Instance.ResolveOwnerColumn,
                    null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(d => d.Reviewed, DelegateCache.Instance.HideDeletedFlagColumn,
                    null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(d => d.Released, DelegateCache.Instance.HideArchivedFlagColumn,
                    null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(d => d.Status, DelegateCache.Instance.AlignResultColumn,
                    null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.OrderCode, DelegateCache.Instance.HideRemarkColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.Sort, DelegateCache.Instance.HideRowNumberColumn,
                    null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
