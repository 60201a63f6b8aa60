/*
 * Holds the callbacks that a toxicology order grid in the billing area uses, gathered in one
 * nested cache class of ToxicologyOrderFilters. Most column methods chain builder calls on a
 * ToxicologyOrderDTO column to set a ResourceStrings caption, an autosize mode of NotSet with a
 * width of 90, a visibility and sometimes a display format or filter and sort flags. Predicate
 * methods test an order's OrderBillingStatus or OrderStatusJob, and small selectors project ids,
 * statuses, names or text. SortAndGroupByTest builds a two-level descending ordering from static
 * delegates that it creates on first use and shares from then on.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class ToxicologyOrderFilters : GridEditForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// Static and therefore shared by every DelegateCache instance; it stays null until the
            /// first SortAndGroupByTest call assigns it, and later calls reuse that same delegate
            /// object.
            /// </summary>
            public static Action<GridColumnConfigurator<TestSummary>> GroupByTestDelegate;
            /// <summary>
            /// Primary-ordering delegate for SortAndGroupByTest, created lazily in the same way as
            /// GroupByTestDelegate.
            /// </summary>
            public static Action<GridColumnConfigurator<TestSummary>> SortByTestDelegate;
            /// <summary>
            /// The column is hidden but still carries a descending sort order, so the grid sorts
            /// rows by this int value, largest first, without showing it.
            /// </summary>
            internal void ConfigureIdColumn(GridColumnBuilder2<ToxicologyOrderDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false).WithSortOrder(ColumnSortOrder.Descending);
            }
            /// <summary>
            /// Sets the autosize mode to NotSet together with a width of 90, a pairing that most
            /// column methods below repeat.
            /// </summary>
            internal void ConfigureWidthColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(150837)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            /// <summary>
            /// Same settings as ConfigureWidthColumn with its own caption, plus WithVisible(false),
            /// so the column starts hidden.
            /// </summary>
            internal void HideColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(146692)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90).WithVisible(false);
            }
            /// <summary>
            /// Takes its display format from resource 13978, the same format ConfigureDueDateColumn
            /// uses; changing one without the other makes the two date columns render differently.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<ToxicologyOrderDTO, DateTime?> column) {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            internal void ConfigureNameColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            internal void ConfigureCodeColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            /// <summary>
            /// Uses display format 146199, which ConfigureCreatedDateColumn and
            /// ConfigureNullableDateColumn share.
            /// </summary>
            internal void ConfigureDateColumnAlt(GridColumnBuilder2<ToxicologyOrderDTO, DateTime?> column) {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            /// <summary>
            /// Keeps the standard width but starts hidden.
            /// </summary>
            internal void ConfigureTotalColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(107056)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90).WithVisible(false);
            }
            internal void ConfigureStatusTextColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(147337)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            internal void ConfigureRemarkColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(107156)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            /// <summary>
            /// Turns off filtering, the auto-filter row and sorting for this column, so it appears
            /// in the grid but rows can't be filtered or sorted by it.
            /// </summary>
            internal void ConfigureRemarkColumnWithFilter(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(394154)).WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            /// <summary>
            /// Sets only the caption, so width, autosize and visibility stay at whatever the
            /// builder gives by default.
            /// </summary>
            internal void ConfigureFirstColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(18281));
            }
            internal void ConfigureCommentColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(175095)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90).WithVisible(false);
            }
            /// <summary>
            /// Hidden, with the same display format as ConfigureDateColumn; no width is set here.
            /// </summary>
            internal void ConfigureDueDateColumn(GridColumnBuilder2<ToxicologyOrderDTO, DateTime?> column) {
                column.WithCaption(ResourceStrings.GetString2(163954)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            internal void ConfigureBillingTypeColumn(GridColumnBuilder2<ToxicologyOrderDTO, BillingType> column) {
                column.WithCaption(ResourceStrings.GetString2(151131)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90).WithVisible(false);
            }
            internal void ConfigureSelectableColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(17576)).WithVisible(true).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90).WithVisible(false);
            }
            internal void ConfigureOrderStatusColumn(GridColumnBuilder2<ToxicologyOrderDTO, OrderStatus> column) {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            internal void ConfigureBillingStatusColumn(GridColumnBuilder2<ToxicologyOrderDTO, BillingStatus> column) {
                column.WithCaption(ResourceStrings.GetString2(171959)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            internal void HideSelectableColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(286403)).WithVisible(false);
            }
            /// <summary>
            /// The only date column here typed as non-nullable DateTime; it starts hidden and uses
            /// format 146199.
            /// </summary>
            internal void ConfigureCreatedDateColumn(GridColumnBuilder2<ToxicologyOrderDTO, DateTime> column) {
                column.WithCaption(ResourceStrings.GetString2(6917)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }
            internal void ConfigureNullableDateColumn(GridColumnBuilder2<ToxicologyOrderDTO, DateTime?> column) {
                column.WithCaption(ResourceStrings.GetString2(162413)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }
            internal void ConfigureReceivedDateColumn(GridColumnBuilder2<ToxicologyOrderDTO, DateTime?> column) {
                // Uses display format 401601, which differs from every other date column in this
                // class.
                column.WithCaption(ResourceStrings.GetString2(398536)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(401601));
            }
            internal void ConfigureSpecimenColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(17459)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            internal void ConfigureNoteColumn(GridColumnBuilder2<ToxicologyOrderDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(401620)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            /// <summary>
            /// True only when OrderStatusJob equals OrderRequisitionStatus.None; any other job
            /// status returns false.
            /// </summary>
            internal bool HasNoJobStatus(ToxicologyOrderDTO order) {
                return order.OrderStatusJob == OrderRequisitionStatus.None;
            }
            /// <summary>
            /// True for every billing status except Invoiced, so Open, Reopened, Hold, Paid and
            /// Credited orders all pass.
            /// </summary>
            internal bool IsNotInvoiced(ToxicologyOrderDTO order) {
                return order.OrderBillingStatus != BillingStatus.Invoiced;
            }
            /// <summary>
            /// Accepts Open, Reopened and Credited; Paid, Hold and Invoiced orders return false.
            /// </summary>
            internal bool IsBillingOpenOrCredited(ToxicologyOrderDTO order) {
                return order.OrderBillingStatus == BillingStatus.Open
                    || order.OrderBillingStatus == BillingStatus.Reopened
                    || order.OrderBillingStatus == BillingStatus.Credited;
            }
            /// <summary>
            /// Matches Open alone, so a Reopened order passes IsBillingOpenOrCredited but fails
            /// this check.
            /// </summary>
            internal bool IsBillingStatusOne(ToxicologyOrderDTO order) {
                return order.OrderBillingStatus == BillingStatus.Open;
            }
            /// <summary>
            /// Accepts Paid or Credited; a Credited order passes both this check and
            /// IsBillingOpenOrCredited.
            /// </summary>
            internal bool IsBillingStatusThirtyTwoOrSixtyFour(ToxicologyOrderDTO order) {
                return order.OrderBillingStatus == BillingStatus.Paid
                    || order.OrderBillingStatus == BillingStatus.Credited;
            }
            /// <summary>
            /// Returns true for Hold; IsBillingStatusSixteenAlt runs the same comparison, so both
            /// give the same answer for any order.
            /// </summary>
            internal bool IsBillingStatusSixteen(ToxicologyOrderDTO order) {
                return order.OrderBillingStatus == BillingStatus.Hold;
            }
            /// <summary>
            /// The exact opposite of IsNotInvoiced: for any order exactly one of the two returns
            /// true.
            /// </summary>
            internal bool IsBillingStatusFour(ToxicologyOrderDTO order) {
                return order.OrderBillingStatus == BillingStatus.Invoiced;
            }
            internal bool IsBillingStatusSixteenAlt(ToxicologyOrderDTO order) {
                return order.OrderBillingStatus == BillingStatus.Hold;
            }
            /// <summary>
            /// Key selector that projects a test to its Id.
            /// </summary>
            internal int GetEntityId(TestItem test) {
                return test.Id;
            }
            internal TestStatus GetTestStatus(TestItem test) {
                return test.TestStatus;
            }
            internal string IdentityText(string value) {
                return value;
            }
            /// <summary>
            /// Calls ToString directly, so a null value throws NullReferenceException.
            /// </summary>
            internal string ValueAsText(object value) {
                return value.ToString();
            }
            internal BillingStatus IdentityBillingStatus(BillingStatus status) {
                return status;
            }
            /// <summary>
            /// Compares the text with the string EnumHelper produces for ResultFlagNumeric.Flagged,
            /// passing true as its second argument; any other string, null included, returns true.
            /// </summary>
            internal bool IsNotFlagged(string value) {
                return value != EnumHelper.ValueToString<ResultFlagNumeric>(ResultFlagNumeric.Flagged, true);
            }
            internal string GetInstrumentName(InstrumentDTO instrument) {
                return instrument.Name;
            }
            /// <summary>
            /// Returns order.Id, the same value GetLisOrderId returns for the same order.
            /// </summary>
            internal int GetToxicologyOrderId(ToxicologyOrderDTO order) {
                return order.Id;
            }
            internal int GetLisOrderId(ToxicologyOrderDTO order) {
                return order.Id;
            }
            internal int GetRequiredResultId(RequiredResultDTO result) {
                return result.Id;
            }
            /// <summary>
            /// The ?? with assignment creates each delegate on the first call and stores it in the
            /// static field. Later calls pass the stored instance, bound to Instance's
            /// BuildClientRowSortChain for the primary descending order and BuildClientRowSort for
            /// the descending tie-break.
            /// </summary>
            internal void SortAndGroupByTest(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query) {
                query.OrderBy(SortByTestDelegate ?? (SortByTestDelegate = new Action<GridColumnConfigurator<TestSummary>>(Instance.BuildClientRowSortChain)), ColumnSortOrder.Descending)
                    .ThenOrderBy(GroupByTestDelegate ?? (GroupByTestDelegate = new Action<GridColumnConfigurator<TestSummary>>(Instance.BuildClientRowSort)), ColumnSortOrder.Descending);
            }
        }
    }
}
