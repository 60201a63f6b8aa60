using System.Collections.Concurrent;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class AdditionalFeesForm : ResultEntryForm3
    {
        // Names of the result grid's bar items; UpdateActionStates enables them by these names.
        private const string editItemName = "barItemEditResults";
        private const string auditItemName = "barItemAuditResults";
        private const string emptyResultText = "barItemEditMultipleResults";

        // Scanned barcodes waiting for ProcessPendingBarcodesAsync; several scans can queue up
        // while one is being matched.
        private readonly ConcurrentQueue<string> pendingBarcodes = new ConcurrentQueue<string>();

        /// <summary>
        /// A scanner plug-and-play event, applied on the UI thread: an attached scanner lists the
        /// orders ascending, as OnLoad does when scanners are found; otherwise descending.
        /// </summary>
        private sealed class PnPEventState
        {
            public AdditionalFeesForm Owner;
            public MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType EventType;

            internal void ApplyScannerState()
            {
                Owner.OrderData.ReportOptions = EventType == MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType.Attached ? SortOrder2.Ascending : SortOrder2.Descending;
            }
        }

        private static bool IsResultLocked(PathologyResult2 result) => result.IsLocked;

        private static bool IsOrderLocked(PathologyResult2 result) => result.IsLocked;

        // Column setup of the order grid, as in the other result entry screens' order grids.
        private void SetNullableDateFormat(GridColumnBuilder2<AdditionalFeeItem, DateTime?> column)
        {
            column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
        }

        private void ConfigureTextColumn(GridColumnBuilder2<AdditionalFeeItem, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(151094));
        }

        private void ConfigureDateColumn(GridColumnBuilder2<AdditionalFeeItem, DateTime> column)
        {
            column.WithDisplayFormat(ResourceStrings.GetString2(13978));
        }

        private void ConfigureAutoSizeColumn(GridColumnBuilder2<AdditionalFeeItem, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(18281)).WithAllowFilter(false).WithAllowSort(false).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
        }

        private void ConfigureHeaderColumn(GridColumnBuilder2<AdditionalFeeItem, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(109878));
        }

        private void ConfigureOptionalDateColumn(GridColumnBuilder2<AdditionalFeeItem, DateTime?> column)
        {
            // Starts hidden, with the same date format as the other date columns.
            column.WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
        }

        private void ConfigureStatusColumn(GridColumnBuilder2<AdditionalFeeItem, OrderStatus> column)
        {
            column.WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
        }

        private static string GetStatusText(OrderStatus status) => status.ValueToString<OrderStatus>(true);

        private sealed partial class DelegateCache
        {
            // Column setup of the result grid, as in the other result entry screens: the ids are
            // hidden, the test columns are read-only.
            internal void ConfigureCountColumn(GridColumnBuilder2<PathologyResult2, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).WithSortOrder(ColumnSortOrder.Descending).HideFromCustomization();
            }

            internal void ConfigureReadOnlyTextColumn(GridColumnBuilder2<PathologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419)).WithAllowFocus(false);
            }

            internal void ConfigureTruncatedTextColumn(GridColumnBuilder2<PathologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200).WithAllowFocus(false);
            }

            internal void ConfigureTestStatusColumn(GridColumnBuilder2<PathologyResult2, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithAllowFocus(false);
            }

            internal void ConfigureLockedTextColumn(GridColumnBuilder2<PathologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6824)).WithVisible(false).WithAllowFocus(false);
            }
        }
    }
}
