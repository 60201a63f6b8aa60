/*
 * Builds the order-result grid. It binds the grid to an empty list of results, passes AddColumns
 * to the builder as the callback that defines the columns, sets a row-highlight rule, shows the
 * group panel, and adds one bar item whose click runs OnSelectResultsClick. The last step sorts
 * rows by their Sort value, ascending.
 */
using System.Collections.Generic;
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
namespace App.Billing {
    internal partial class OrderResultGrid : ScannerForm {
        private void ConfigureGrid(IGridView<OrderResultDTO> grid) {
            // The grid starts with no rows, but it is still typed to OrderResultDTO, so columns
            // and sorting can refer to DTO members.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(AddColumns)
                .SetRowHighlight(DelegateCache.Instance.HasCallRulesB, DelegateCache.Instance.GetRedHighlightColorB)
                .SetShowGroupPanel(true)
                .AddBarItem(new LISBarItem() {
                    Name = ResourceStrings.GetString2(256835),
                    Caption = ResourceStrings.GetString2(256305),
                    ClickEvent = OnSelectResultsClick
                })
                .SortBy(m => m.Sort, ColumnSortOrder.Ascending);
        }
        private void AddColumns(GridColumnBuilder5<OrderResultDTO> columns) {
            // Flag and Unit are the only columns with no DelegateCache delegate. Comments is the
            // only column given Priority2.Urgent. Comments and Status are the only columns given a
            // method (GetResultCommentUrl and GetDescription) in the fourth argument.
            columns.AddTextColumn(m => m.Id, DelegateCache.Instance.SortIntColumnDescendingB, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.TestCode, DelegateCache.Instance.ReadTextColumnH, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.TestName, DelegateCache.Instance.SetTextColumnWidth200B, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.ResultFormatted, DelegateCache.Instance.ReadTextColumnI, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.ReportAs, DelegateCache.Instance.DisableColumnEditingTextD, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.RefRange, DelegateCache.Instance.SelectTextColumnB, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.Comments, DelegateCache.Instance.ReadTextColumnJ, null, GetResultCommentUrl, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(m => m.Status, DelegateCache.Instance.AlignStatusColumnCenterC, null, GetDescription, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.OrderCode, DelegateCache.Instance.DisableColumnEditingTextE, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(m => m.Sort, DelegateCache.Instance.DisableColumnEditingIntC, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
