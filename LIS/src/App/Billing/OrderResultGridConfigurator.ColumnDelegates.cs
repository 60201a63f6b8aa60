/*
 * Builds column settings for order and order-result grids by chaining fluent calls on a
 * GridColumnBuilder2 typed by row DTO and value type: captions from ResourceStrings, widths,
 * visibility, sort order, filtering and alignment. Each method only acts on the builder it is
 * given and reads no fields, so the shared Instance serves every caller and calls can come in any
 * order. One method also lists the order status values.
 */
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Single shared instance through which the configuration methods are reached.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// Typed setter slots per builder type; as static fields they stay null until something
            /// assigns them.
            /// </summary>
            public static Action<GridColumnBuilder2<OrderResultDTO, int>> ResultIntSetter4, ResultIntSetter5;
            public static Action<GridColumnBuilder2<OrderResultDTO, string>> ResultStringSetter12, ResultStringSetter13, ResultStringSetter14, ResultStringSetter15, ResultStringSetter16;
            public static Action<GridColumnBuilder2<OrderResultDTO, TestStatus>> ResultTestStatusSetter3;

            /// <summary>
            ///     Returns every order status as a list of values.
            /// </summary>
            internal object[] GetOrderStatusValues()
            {
                // Enum.GetValues returns a new array ordered by the underlying numeric values;
                // Cast<object> boxes each value so the result fits an object array.
                return Enum.GetValues(typeof(OrderStatus)).Cast<object>().ToArray();
            }

            internal void ConfigureResultIntColumnSorting(GridColumnBuilder2<OrderDTO, int> column)
            {
                // The column is hidden and left out of the customization list yet keeps a
                // descending sort, so it still orders the rows while the user cannot see or
                // restore it.
                column.WithCaption(ResourceStrings.GetString2(82514))
                    .WithVisible(false)
                    .HideFromCustomization()
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ConfigureStringColumnWidth(GridColumnBuilder2<OrderDTO, string> column)
            {
                // Caption plus a fixed width of 90, slightly wider than the 80 used in
                // ReadStringColumnWidth.
                column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
            }

            internal void ReadStringColumnWidth(GridColumnBuilder2<OrderDTO, string> column)
            {
                column.WithWidth(80);
            }

            internal void ConfigureNullableDateColumnFormat(GridColumnBuilder2<OrderDTO, DateTime?> column)
            {
                // Uses the same display-format resource as the other date columns here, so all
                // dates render alike.
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureDateColumnFormat(GridColumnBuilder2<OrderDTO, DateTime> column)
            {
                column.WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureAutoSizeColumn(GridColumnBuilder2<OrderDTO, string> column)
            {
                // Width follows the content of the displayed cells, while sorting and both filter
                // options are switched off.
                column.WithCaption(ResourceStrings.GetString2(18281))
                    .WithAllowFilter(false)
                    .WithAutoFilter(false)
                    .WithAllowSort(false)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ConfigureColumnOptions(GridColumnBuilder2<OrderDTO, string> column)
            {
                // Stays visible but cannot be sorted or filtered.
                column.WithCaption(ResourceStrings.GetString2(17804))
                    .WithAllowSort(false)
                    .WithAllowFilter(false)
                    .WithAutoFilter(false)
                    .WithAllowSort(false);
            }

            internal void ConfigureReadOnlyColumn(GridColumnBuilder2<OrderDTO, string> column)
            {
                // Hidden by default and also excluded from sorting and filtering.
                column.WithCaption(ResourceStrings.GetString2(151094))
                    .WithVisible(false)
                    .WithAllowFilter(false)
                    .WithAutoFilter(false)
                    .WithAllowSort(false);
            }

            internal void ConfigureOrderStatusAlignment(GridColumnBuilder2<OrderDTO, OrderStatus> column)
            {
                // Near aligns header and cells to the leading edge, centred vertically; the
                // auto-filter cell is turned off.
                column.WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                    .WithAutoFilter(false);
            }

            internal void ConfigureNullableDateColumnOptions(GridColumnBuilder2<OrderDTO, DateTime?> column)
            {
                // Hidden date column sharing the common date format, with sorting and filtering
                // disabled.
                column.WithVisible(false)
                    .WithDisplayFormat(ResourceStrings.GetString2(13978))
                    .WithAllowFilter(false)
                    .WithAutoFilter(false)
                    .WithAllowSort(false);
            }

            internal void ConfigureResultIntColumnOptions(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                // Same settings as ConfigureResultIntColumnSorting, applied to result rows instead
                // of order rows.
                column.WithCaption(ResourceStrings.GetString2(82514))
                    .WithVisible(false)
                    .HideFromCustomization()
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void GetResultStringColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            internal void ConfigureResultStringColumnWidth(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                // Caption with a fixed width of 200, the widest set in this class.
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void GetResultStringColumnAlt(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(249735));
            }

            internal void ConfigureResultTestStatusAlignment(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                // Caption plus the same Near and Center alignment as the order status column.
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }
        }
    }
}
