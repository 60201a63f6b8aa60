/*
 * Sets up a grid of order result rows. One method registers a text column on a column builder for
 * each result field it lists. The other binds a view to an empty list, adds columns through
 * AddOrderResultColumns, shows the group panel and sorts the rows by Sort.
 */
using System.Collections.Generic;
using DevExpress.Data;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        private void BuildColumnFilters(GridColumnBuilder5<OrderResultDTO> builder)
        {
            // Each call passes ten positional arguments, with the column setup delegate second.
            // Flag and Unit get no delegate. Only Comments and Status also get a display text
            // method, GetResultCommentText and GetTestStatusText. Comments is the only column
            // given Priority2.Urgent instead of Priority2.None.
            builder
                .AddTextColumn(r => r.Id, DelegateCache.Instance.SortSequenceColumnDescendingForSummary, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.TestCode, DelegateCache.Instance.ConfigureCommentColumnForSummary, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.TestName, DelegateCache.Instance.SetNameColumnWidthForSummary, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.ResultFormatted, DelegateCache.Instance.ConfigureFieldColumnForSummary, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.CuttFormatted, DelegateCache.Instance.ConfigureStatusTextColumnForDetail, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.ReportAs, DelegateCache.Instance.HideAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.RefRange, DelegateCache.Instance.ConfigureRemarkColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.Comments, DelegateCache.Instance.ConfigureDateColumnForSummary, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(r => r.Status, DelegateCache.Instance.AlignTestStatusColumnForSummary, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.OrderCode, DelegateCache.Instance.HideNotesColumnForExport, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.Sort, DelegateCache.Instance.HideSequenceNumberColumnForSummary, null, null, null, null, false, Priority2.None, null, false);
        }

        private void ApplyDefaultSort(IGridView<OrderResultDTO> view)
        {
            // The view starts bound to a new empty list, so it shows no rows until other data is
            // supplied, but its column layout can still be built.
            var gridView = view
                .SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(AddOrderResultColumns)
                .SetShowGroupPanel(true);
            // The sort is applied after the columns exist. Rows with Sort values 3, 1 and 2
            // display in the order 1, 2, 3.
            gridView.SortBy(r => r.Sort, ColumnSortOrder.Ascending);
        }
    }
}
