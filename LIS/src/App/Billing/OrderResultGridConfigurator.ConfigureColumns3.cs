/*
 * Sets up an order-result grid: one method declares six text columns over OrderResultDTO fields,
 * each paired with a configuration delegate from the shared DelegateCache instance, and another
 * binds a view to an empty list, applies a column setup, shows the group panel and sorts rows by
 * Sort.
 */
using LIS.Express.Core.GridEntity2.Enum;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using DevExpress.Data;

namespace App.Billing {

    internal partial class OrderResultGridConfigurator : ScannerForm {

        /// <summary>
        /// Every column call passes the same trailing arguments, differing only in field selector
        /// and delegate, plus GetTestStatusText in the fourth position for Status.
        /// </summary>
        private void ConfigureColumns3(GridColumnBuilder5<OrderResultDTO> columns) {

            columns
                .AddTextColumn(f => f.Id, DelegateCache.Instance.ConfigureResultIntColumnOptions,
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(f => f.TestCode, DelegateCache.Instance.GetResultStringColumn,
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(f => f.TestName, DelegateCache.Instance.ConfigureResultStringColumnWidth,
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(f => f.CollectionSite, DelegateCache.Instance.GetResultStringColumnAlt,
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(f => f.Status, DelegateCache.Instance.ConfigureResultTestStatusAlignment,
                    null, GetTestStatusText, null, null, false, Priority2.None, null, false)

                .AddTextColumn(f => f.OrderCode, DelegateCache.Instance.HideNotesColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                ;
        }

        private void ConfigureSorting(IGridView<OrderResultDTO> view) {

            // The view starts with an empty List source, and ConfigureColumns2 supplies its
            // columns.
            var gridView = view
                .SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(ConfigureColumns2)
                .SetShowGroupPanel(true);

            // Sorting runs on the configured view, ordering rows by Sort ascending.
            gridView.SortBy(f => f.Sort, ColumnSortOrder.Ascending);
        }
    }
}
