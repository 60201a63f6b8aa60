/*
 * Supplies the small callbacks that configure and feed an order-results grid: column-setup actions
 * that chain calls on a GridColumnBuilder2 over OrderDTO or OrderResultDTO rows, selectors that
 * flatten an order into its results, microbiology results and call-rule ids, predicates that
 * filter by test type or by the presence of call rules, and a fixed red color. None of the methods
 * reads or writes instance state, so the one shared Instance can bind all of them as delegates.
 * Each Select*CallRules selector returns CallRules as is, which can be null, so it pairs with the
 * matching Has* predicate that checks for null first.
 */
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderResultGrid : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Single shared object that method-group delegates can bind to; the class has no
            /// instance fields, so sharing it across grids carries no state between them.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// Static delegate slots shared by all of OrderResultGrid; as static reference fields
            /// they hold null until some code assigns them, so callers must check before invoking.
            /// </summary>
            public static Func<OrderDTO, int> OrderIntSelector3;
            public static Action<GridColumnBuilder2<OrderResultDTO, int>> OrderResultIntAssigner4, OrderResultIntAssigner5;
            public static Action<GridColumnBuilder2<OrderResultDTO, string>> OrderResultTextAssigner12, OrderResultTextAssigner13, OrderResultTextAssigner14, OrderResultTextAssigner15, OrderResultTextAssigner16;
            public static Action<GridColumnBuilder2<OrderResultDTO, TestStatus>> OrderResultStatusAssigner3;

            public DelegateCache()
            {
            }

            /// <summary>
            /// Projects a call rule to its order id, for use as an int key when grouping or joining
            /// call rules.
            /// </summary>
            internal int SelectOrderId(CallOrderResultDTO callRule)
            {
                return callRule.OrderId;
            }

            /// <summary>
            /// Builds the item list for an order-status filter or editor: Enum.GetValues returns
            /// every OrderStatus value sorted by its underlying number, boxed as object, and
            /// ToArray makes a new array on each call.
            /// </summary>
            internal object[] GetOrderStatusValues()
            {
                return Enum.GetValues(typeof(OrderStatus)).Cast<object>().ToArray();
            }

            /// <summary>
            /// Sets a caption, hides the column from view and from column customization, and sorts
            /// descending on it, so rows show in descending order of this int even though the user
            /// can neither see nor re-show the column.
            /// </summary>
            internal void SortOrderIdColumnDescending(GridColumnBuilder2<OrderDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets a caption and a fixed width of 90; the next method sets width 80 and leaves the
            /// caption alone.
            /// </summary>
            internal void SetOrderTextColumnWidth90(GridColumnBuilder2<OrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
            }

            internal void SetOrderTextColumnWidth80(GridColumnBuilder2<OrderDTO, string> column)
            {
                column.WithWidth(80);
            }

            /// <summary>
            /// Sets a caption and the display format from resource 13978; the same format string is
            /// used by the non-nullable date column and the hidden date column below, so all three
            /// dates render alike.
            /// </summary>
            internal void SetOrderNullableDateFormat(GridColumnBuilder2<OrderDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Non-nullable counterpart of the method above; it changes only the display format and
            /// keeps the default caption.
            /// </summary>
            internal void SetOrderDateFormat(GridColumnBuilder2<OrderDTO, DateTime> column)
            {
                column.WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Sets a caption, turns off filtering, the auto-filter row and sorting, and sizes the
            /// column to fit the cells currently on screen, so the width changes as the user
            /// scrolls.
            /// </summary>
            internal void AutoSizeOrderColumnToDisplayedCells(GridColumnBuilder2<OrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Sets a caption and turns off sorting, filtering and the auto-filter row; the column
            /// stays visible with its default width.
            /// </summary>
            internal void ConfigureReadOnlyOrderTextColumn(GridColumnBuilder2<OrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804)).WithAllowSort(false).WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false);
            }

            /// <summary>
            /// Same switches as the method above under another caption, but the column also starts
            /// hidden.
            /// </summary>
            internal void ConfigureFilterableOrderTextColumn(GridColumnBuilder2<OrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151094)).WithVisible(false).WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false);
            }

            /// <summary>
            /// Aligns header and cells left and vertically centered, and removes the auto-filter
            /// cell for the status column; filtering through the header stays as the builder's
            /// default.
            /// </summary>
            internal void AlignOrderStatusColumn(GridColumnBuilder2<OrderDTO, OrderStatus> column)
            {
                column.WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithAutoFilter(false);
            }

            /// <summary>
            /// Starts the column hidden, applies the shared date format and turns off filtering and
            /// sorting; the caption is left as is.
            /// </summary>
            internal void ConfigureOrderNullableDateColumn(GridColumnBuilder2<OrderDTO, DateTime?> column)
            {
                column.WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false);
            }

            /// <summary>
            /// Returns the order's Results collection itself, with no copy or null check.
            /// </summary>
            internal IEnumerable<OrderResultDTO> SelectOrderResults(OrderDTO orderDTO)
            {
                return orderDTO.Results;
            }

            /// <summary>
            /// Keeps every result whose test type is neither Microbiology nor Susceptibility; for
            /// example a result with TestType.Microbiology gives false and any other type gives
            /// true. IsReportableResult below applies the same test.
            /// </summary>
            internal bool IsReportableTestType(OrderResultDTO result)
            {
                return result.TestType != TestType.Microbiology && result.TestType != TestType.Susceptibility;
            }

            /// <summary>
            /// Returns MicrobiologyResults as is; microbiology results are held apart from Results,
            /// which is why the predicate above drops microbiology types.
            /// </summary>
            internal IEnumerable<OrderMicrobiologyResultDTO> SelectMicrobiologyResults(OrderDTO orderDTO)
            {
                return orderDTO.MicrobiologyResults;
            }

            /// <summary>
            /// Null guard to run before SelectCallRules, whose result would otherwise be null when
            /// a result has no call rules.
            /// </summary>
            internal bool HasCallRules2(OrderResultDTO result)
            {
                return result.CallRules != null;
            }

            internal IEnumerable<CallOrderResultDTO> SelectCallRules(OrderResultDTO result)
            {
                return result.CallRules;
            }

            /// <summary>
            /// Projects a call rule to its CallRuleId; SelectCallId below projects the CallId
            /// instead, so the two key on different fields.
            /// </summary>
            internal int SelectCallRuleId(CallOrderResultDTO callRule)
            {
                return callRule.CallRuleId;
            }

            /// <summary>
            /// Same null guard as HasCallRules2, for microbiology results and their call rules.
            /// </summary>
            internal bool HasMicrobiologyCallRules2(OrderMicrobiologyResultDTO result)
            {
                return result.CallRules != null;
            }

            internal IEnumerable<CallOrderResultDTO> SelectMicrobiologyCallRules(OrderMicrobiologyResultDTO result)
            {
                return result.CallRules;
            }

            internal int SelectMicrobiologyCallRuleId(CallOrderResultDTO callRule)
            {
                return callRule.CallRuleId;
            }

            /// <summary>
            /// Second selector pair over Results and MicrobiologyResults, matching the first pair;
            /// it ends in CallId rather than CallRuleId.
            /// </summary>
            internal IEnumerable<OrderResultDTO> SelectOrderResultList(OrderDTO orderDTO)
            {
                return orderDTO.Results;
            }

            internal bool IsReportableResult(OrderResultDTO result)
            {
                return result.TestType != TestType.Microbiology && result.TestType != TestType.Susceptibility;
            }

            internal IEnumerable<OrderMicrobiologyResultDTO> SelectOrderMicrobiologyResults(OrderDTO orderDTO)
            {
                return orderDTO.MicrobiologyResults;
            }

            /// <summary>
            /// Null guard for SelectResultCallRules, same test as HasCallRules2.
            /// </summary>
            internal bool HasResultCallRules(OrderResultDTO result)
            {
                return result.CallRules != null;
            }

            internal IEnumerable<CallOrderResultDTO> SelectResultCallRules(OrderResultDTO result)
            {
                return result.CallRules;
            }

            /// <summary>
            /// Yields the call id of a call rule, unlike SelectCallRuleId which yields the rule id.
            /// </summary>
            internal int SelectCallId(CallOrderResultDTO callRule)
            {
                return callRule.CallId;
            }

            internal bool HasMicrobiologyCallRuleList2(OrderMicrobiologyResultDTO result)
            {
                return result.CallRules != null;
            }

            internal IEnumerable<CallOrderResultDTO> SelectMicrobiologyCallRuleList(OrderMicrobiologyResultDTO result)
            {
                return result.CallRules;
            }

            internal int SelectMicrobiologyCallId(CallOrderResultDTO callRule)
            {
                return callRule.CallId;
            }

            /// <summary>
            /// Hidden, non-customizable int column sorted descending on the result grid, set up the
            /// same way as SortOrderIdColumnDescending on the order grid.
            /// </summary>
            internal void SortResultIdColumnDescending(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets only a caption, from resource 172419.
            /// </summary>
            internal void SetResultColumnCaption(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            internal void SetResultColumnWidth200(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void GetResultColumnEditor(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(249735));
            }

            /// <summary>
            /// Caption plus left, vertically centered alignment for the test-status column.
            /// </summary>
            internal void AlignResultTestStatusColumn(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Sets a caption and hides the column; it stays in the column list, so the user can
            /// still show it.
            /// </summary>
            internal void SetResultColumnUnbound(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// True only when CallRules is non-null and has at least one entry; the null check
            /// comes first and short-circuits, since Enumerable.Any throws on a null source. A null
            /// list and an empty list both give false.
            /// </summary>
            internal bool HasAnyCallRule(OrderResultDTO result)
            {
                return result.CallRules != null && result.CallRules.Any();
            }

            /// <summary>
            /// Returns Color.Red for every row passed in; which rows get it is left to whatever
            /// condition the caller pairs it with, such as HasAnyCallRule.
            /// </summary>
            internal Color GetRedColor(OrderResultDTO result)
            {
                return Color.Red;
            }

            /// <summary>
            /// From here the configurators repeat earlier ones for a second set of result columns;
            /// this one sets the column up exactly like SortResultIdColumnDescending.
            /// </summary>
            internal void SortResultIdColumnDescendingAgain(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void SetResultColumnCaptionText(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            internal void SetResultColumnWidth(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void ConfigureResultColumnTag(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6419));
            }

            internal void ConfigureResultColumnHeader(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(173372));
            }

            /// <summary>
            /// Sets a caption and turns off filtering, the auto-filter row, grouping and sorting,
            /// so the column only shows values.
            /// </summary>
            internal void ConfigureResultColumnAppearance(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(200405)).WithAllowFilter(false).WithAutoFilter(false).WithAllowGroup(false).WithAllowSort(false);
            }

            internal void GetResultColumnEditSettings(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }

            internal void AlignResultTestStatusColumnAgain(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            internal void SetResultColumnReadOnly(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Sets a caption and starts the int column hidden, without hiding it from
            /// customization and without a sort.
            /// </summary>
            internal void HideResultIdColumn(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// Same null-then-empty check as HasAnyCallRule.
            /// </summary>
            internal bool HasAnyResultCallRule(OrderResultDTO result)
            {
                return result.CallRules != null && result.CallRules.Any();
            }

            /// <summary>
            /// Same fixed color as GetRedColor.
            /// </summary>
            internal Color GetRedResultColor(OrderResultDTO result)
            {
                return Color.Red;
            }

            /// <summary>
            /// Third set of result-column configurators, the same as the descending hidden-sort
            /// setup above.
            /// </summary>
            internal void SortResultIdDescending(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void SetResultColumnCaptionAgain(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            internal void SetResultColumnWidth200Again(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void ConfigureResultColumnTagAgain(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6419));
            }

            /// <summary>
            /// Sets only a caption, from resource 17804; the column is not hidden.
            /// </summary>
            internal void HideResultColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }
        }
    }
}
