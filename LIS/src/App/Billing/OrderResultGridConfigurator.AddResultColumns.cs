/*
 * Declares the columns of an order result grid and prepares a second, grouped grid for
 * microbiology results. Both methods work through fluent builder calls, and most columns take a
 * configuration delegate from the shared DelegateCache instance.
 */
using DevExpress.Data;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator
    {
        /// <summary>
        /// Adds twelve text columns in one chain, each call returning the builder for the next.
        /// Flag and Unit pass no delegate. Comments and Status also pass text-producing methods,
        /// GetResultCommentText and GetTestStatusText, and Comments alone uses Priority2.Urgent.
        /// </summary>
        private void AddOrderResultColumns(GridColumnBuilder5<OrderResultDTO> column)
        {
            column
                .AddTextColumn(e => e.Id, DelegateCache.Instance.SortSequenceColumnDescendingForExport, null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.TestCode, DelegateCache.Instance.ConfigureCommentColumnForExport, null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.TestName, DelegateCache.Instance.SetNameColumnWidthForExport, null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.ResultFormatted, DelegateCache.Instance.ConfigureFieldColumnForExport, null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.ReportAs, DelegateCache.Instance.HideAmountColumnForDetail, null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.Flag, null, null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.Unit, null, null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.RefRange, DelegateCache.Instance.ConfigureRemarkColumnForDetail, null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.Comments, DelegateCache.Instance.ConfigureDateColumnForExport, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)

                .AddTextColumn(e => e.Status, DelegateCache.Instance.AlignTestStatusColumnForExport, null, GetTestStatusText, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.OrderCode, DelegateCache.Instance.HideNotesColumnForPrint, null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(e => e.Sort, DelegateCache.Instance.HideSequenceNumberColumnForExport, null, null, null, null, false, Priority2.None, null, false)
                ;
        }

        private void AddMicrobiologyColumns(IGridView<OrderMicrobiologyResultDTO> view)
        {
            // Binds the view to a new empty typed list before the columns are configured, so the
            // grid starts with no rows. ConfigureMicrobiologyColumns then defines the columns, and
            // the group panel is shown.
            IGridView<OrderMicrobiologyResultDTO> grid = view
                .SetDataSourceWithType(GridDataSourceType.List, new List<OrderMicrobiologyResultDTO>())
                .ConfigureGrid(ConfigureMicrobiologyColumns)
                .SetShowGroupPanel(true);
            // Applies a descending Id sort on the configured grid, so rows with the highest Id
            // come first.
            grid.SortBy(e => e.Id, ColumnSortOrder.Descending);
        }
    }
}
