/*
 * Supplies small delegate targets that OrderEntryForm2 hands to its query, filter and grid setup
 * code, all hosted on one shared DelegateCache object. Filter helpers read the user's choices from
 * DevExpress editors and selectors: checked combo values are converted to strings or enum values,
 * relation selectors yield their CheckedIds, and empty date selectors fall back to the SQL minimum
 * date. Column helpers take a GridColumnBuilder2 for OrderViewDTO and chain caption, visibility,
 * width, format and filter settings onto it. The remaining helpers project an OrderViewDTO to its
 * Id or read one of its fields. Converter delegates are built lazily from Instance and then kept
 * in static fields.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// These converter fields start as null. The method that uses each one builds it from
            /// Instance on first call and stores it, so later calls reuse the stored delegate
            /// instead of allocating a new one.
            /// </summary>
            public static System.Converter<object, MIVITIX.Core.Shared.Enums.OrderStatus> ObjectToOrderStatusConverter;
            public static System.Converter<object, string> StringConverter;
            public static System.Converter<object, MIVITIX.Core.Shared.Enums.BillingStatus> BillingStatusConverter;
            /// <summary>
            /// Every cached converter binds to a method on this object. The static initializer sets
            /// it before any static member of the class is first used.
            /// </summary>
            public static readonly OrderEntryForm2.DelegateCache Instance = new OrderEntryForm2.DelegateCache();
            
            /// <summary>
            /// Returns the query unchanged, for callers that expect a query-shaping delegate but
            /// need no extra filtering.
            /// </summary>
            internal IQueryable<vwOrders> Identity(IQueryable<vwOrders> query) {
                return query;
            }
            
            /// <summary>
            /// Converts the value of each checked item, in the order GetCheckedValues returns them,
            /// to its text. If nothing is checked, the result is an empty list.
            /// </summary>
            internal IEnumerable<string> GetCheckedValueStrings(CheckedComboBoxEdit edit) {
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                Converter<object, string> converter = StringConverter;
                // Builds and stores the converter on first use; later calls find it already set.
                if (converter == null) {
                    converter = new System.Converter<object, string>(Instance.ToStringValue);
                    StringConverter = converter;
                }
                return checkedValues.ConvertAll<string>(converter);
            }
            
            /// <summary>
            /// A null item throws NullReferenceException here, so each checked value must be
            /// non-null.
            /// </summary>
            internal string ToStringValue(object item) {
                return item.ToString();
            }
            
            /// <summary>
            /// Returns whatever sequence CheckedIds provides, without copying or filtering it here.
            /// </summary>
            internal IEnumerable<int> GetSelectedIds(RelationSelector selector) {
                return selector.CheckedIds;
            }
            
            /// <summary>
            /// Same body as GetSelectedIds; it reads the selector's CheckedIds.
            /// </summary>
            internal IEnumerable<int> GetSelectedBillingIds(RelationSelector selector) {
                return selector.CheckedIds;
            }
            
            /// <summary>
            /// Same body as GetSelectedIds.
            /// </summary>
            internal IEnumerable<int> GetSelectedOrderIds(RelationSelector selector) {
                return selector.CheckedIds;
            }
            
            internal IEnumerable<OrderStatus> GetCheckedOrderStatuses(CheckedComboBoxEdit edit) {
                // Uses the same lazy caching as GetCheckedValueStrings, written as a single ??
                // expression that assigns the field when it is null.
                return edit.Properties.Items.GetCheckedValues().ConvertAll<MIVITIX.Core.Shared.Enums.OrderStatus>(ObjectToOrderStatusConverter ?? (ObjectToOrderStatusConverter = new System.Converter<object, MIVITIX.Core.Shared.Enums.OrderStatus>(Instance.ToOrderStatus)));
            }
            
            internal OrderStatus ToOrderStatus(object item) {
                // This is an unboxing cast. It throws InvalidCastException if the value is neither
                // a boxed OrderStatus nor a boxed value of its underlying type, and
                // NullReferenceException if the value is null.
                return (MIVITIX.Core.Shared.Enums.OrderStatus)item;
            }
            
            /// <summary>
            /// Follows the same pattern as GetCheckedValueStrings, but each checked value is
            /// converted by ToBillingStatus.
            /// </summary>
            internal IEnumerable<BillingStatus> GetCheckedBillingStatuses(CheckedComboBoxEdit edit) {
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                Converter<object, BillingStatus> converter = BillingStatusConverter;
                if (converter == null) {
                    converter = new System.Converter<object, MIVITIX.Core.Shared.Enums.BillingStatus>(Instance.ToBillingStatus);
                    BillingStatusConverter = converter;
                }
                return checkedValues.ConvertAll<MIVITIX.Core.Shared.Enums.BillingStatus>(converter);
            }
            
            internal BillingStatus ToBillingStatus(object item) {
                // Unboxing cast with the same failure cases as ToOrderStatus.
                return (MIVITIX.Core.Shared.Enums.BillingStatus)item;
            }
            
            /// <summary>
            /// For example, a selector with no date returns DateTimeSqlRange.MinValue, and one
            /// holding a chosen date returns that date. GetValueOrDefault is reached only after
            /// HasValue is confirmed.
            /// </summary>
            internal DateTime GetStartDateOrMin(DateTimeSelector selector) {
                DateTime? value = selector.Value;
                if ((!value.HasValue)) {
                    return LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                }
                return value.GetValueOrDefault();
            }
            
            /// <summary>
            /// An empty selector also gives DateTimeSqlRange.MinValue here, the same fallback as
            /// GetStartDateOrMin.
            /// </summary>
            internal DateTime GetEndDateOrMin(DateTimeSelector selector) {
                DateTime? value = selector.Value;
                if ((!value.HasValue)) {
                    return LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                }
                return value.GetValueOrDefault();
            }
            
            /// <summary>
            /// Same fallback to DateTimeSqlRange.MinValue when the selector has no value.
            /// </summary>
            internal DateTime GetFilterDateOrMin(DateTimeSelector selector) {
                DateTime? value = selector.Value;
                if ((!value.HasValue)) {
                    return LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                }
                return value.GetValueOrDefault();
            }
            
            /// <summary>
            /// Same body as GetSelectedIds.
            /// </summary>
            internal IEnumerable<int> GetSelectedEntryIds(RelationSelector selector) {
                return selector.CheckedIds;
            }
            
            /// <summary>
            /// Same body as GetSelectedIds.
            /// </summary>
            internal IEnumerable<int> GetSelectedRowIds(RelationSelector selector) {
                return selector.CheckedIds;
            }
            
            internal bool IsChecked(CheckEdit checkEdit) {
                // Only Checked returns true. Unchecked and Indeterminate both return false.
                return (checkEdit.CheckState == CheckState.Checked);
            }
            
            internal void ConfigureHiddenIdColumn(GridColumnBuilder2<OrderViewDTO, int> column) {
                // Each configure method first sets a caption looked up through
                // ResourceStrings.GetString2 and then chains further builder settings. This one
                // also hides the column.
                column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false);
            }
            
            internal void ConfigureTextColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                // Sets AutoSizeMode to NotSet together with WithWidth(90), giving a fixed starting
                // width of 90.
                column.WithCaption(ResourceStrings.GetString2(150837)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal void ConfigureHiddenTextColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                // Same width settings as ConfigureTextColumn, but the column starts hidden.
                column.WithCaption(ResourceStrings.GetString2(146692)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90).WithVisible(false);
            }
            
            internal void ConfigureDateColumn(GridColumnBuilder2<OrderViewDTO, DateTime?> column) {
                // Uses the same display-format resource key as the formatted, hidden and due-date
                // columns.
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal void ConfigureCodeColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal void ConfigureDescriptionColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal void ConfigureFormattedDateColumn(GridColumnBuilder2<OrderViewDTO, DateTime?> column) {
                // Sets width 80 and leaves the auto-size mode unchanged here. The format is the
                // same shared date resource.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithWidth(80).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            
            internal void ConfigureStatusColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                // Sets width 170, wider than the 90 used by most text columns.
                column.WithCaption(ResourceStrings.GetString2(147337)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(170);
            }
            
            internal void ConfigureNoteColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(107156)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal void ConfigureReadOnlyColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                // Turns off auto-filter, filtering and sorting for this column, then sets the
                // fixed width of 90.
                column.WithCaption(ResourceStrings.GetString2(394154)).WithAutoFilter(false).WithAllowFilter(false).WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal void ConfigureEmptyColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                // Sets only a caption and leaves every other setting at the builder's defaults.
                column.WithCaption(ResourceStrings.GetString2(18281));
            }
            
            internal void ConfigureAmountColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(175095)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal void ConfigureHiddenDateColumn(GridColumnBuilder2<OrderViewDTO, DateTime?> column) {
                // Hidden date column that still carries the shared date display format.
                column.WithCaption(ResourceStrings.GetString2(163954)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            
            internal void ConfigureUnsortableColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                // Sets a caption and hides the column; no sort setting is applied.
                column.WithCaption(ResourceStrings.GetString2(107056)).WithVisible(false);
            }
            
            internal void ConfigureFixedColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                // Sets a caption and hides the column.
                column.WithCaption(ResourceStrings.GetString2(107394)).WithVisible(false);
            }
            
            internal void ConfigureLockedColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                // Sets a caption and hides the column.
                column.WithCaption(ResourceStrings.GetString2(17924)).WithVisible(false);
            }
            
            internal void ConfigureBillingTypeColumn(GridColumnBuilder2<OrderViewDTO, BillingType> column) {
                // The BillingType column starts hidden.
                column.WithCaption(ResourceStrings.GetString2(151131)).WithVisible(false);
            }
            
            internal string BillingTypeToString(BillingType billingType) {
                // Formats the value through EnumHelper.ValueToString, passing true as the second
                // argument.
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<MIVITIX.Core.Shared.Enums.BillingType>(billingType, true);
            }
            
            internal void ConfigureClinicalInfoColumn(GridColumnBuilder2<OrderViewDTO, global::System.Nullable<MIVITIX.Core.Shared.Enums.ReferenceLab.ClinicalInfo>> column) {
                // Hidden column for a nullable ClinicalInfo value.
                column.WithCaption(ResourceStrings.GetString2(260446)).WithVisible(false);
            }
            
            internal void ConfigureWrappedColumn(GridColumnBuilder2<OrderViewDTO, string> column) {
                // Sets visibility to true explicitly, alongside the fixed width of 90.
                column.WithCaption(ResourceStrings.GetString2(17576)).WithVisible(true).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal void ConfigureOrderStatusColumn(GridColumnBuilder2<OrderViewDTO, OrderStatus> column) {
                // Enum-typed status column with the fixed width of 90.
                column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal string GetCancellationReasons(OrderViewDTO item) {
                // A null item returns null instead of throwing.
                return item?.CancellationReasons;
            }
            
            internal void ConfigureBillingStatusColumn(GridColumnBuilder2<OrderViewDTO, BillingStatus> column) {
                // Enum-typed billing status column with the fixed width of 90.
                column.WithCaption(ResourceStrings.GetString2(171959)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }
            
            internal void ConfigureCreatedDateColumn(GridColumnBuilder2<OrderViewDTO, DateTime?> column) {
                // Hidden, with filtering and auto-filter disabled. Its display-format resource key
                // differs from the one shared by the other date columns.
                column.WithCaption(ResourceStrings.GetString2(398536)).WithVisible(false).WithAllowFilter(false).WithAutoFilter(false).WithDisplayFormat(ResourceStrings.GetString2(393068));
            }
            
            internal void ConfigureDueDateColumn(GridColumnBuilder2<OrderViewDTO, DateTime?> column) {
                // Hidden, using the shared date display format.
                column.WithCaption(ResourceStrings.GetString2(162413)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            
            internal void ConfigureEligibilityColumn(GridColumnBuilder2<OrderViewDTO, global::System.Nullable<MIVITIX.Core.Shared.Enums.EligibilityProcessingStatus>> column) {
                // Hidden column for a nullable eligibility processing status.
                column.WithCaption(ResourceStrings.GetString2(398596)).WithVisible(false);
            }
            
            /// <summary>
            /// Each of these key selectors returns the DTO's Id. Unlike GetCancellationReasons,
            /// they throw NullReferenceException when given a null DTO.
            /// </summary>
            internal int GetOrderId(OrderViewDTO order) {
                return order.Id;
            }
            
            /// <summary>
            /// Returns Id, as GetOrderId does.
            /// </summary>
            internal int GetEntryId(OrderViewDTO item) {
                return item.Id;
            }
            
            /// <summary>
            /// Returns Id.
            /// </summary>
            internal int GetRowId(OrderViewDTO order) {
                return order.Id;
            }
            
            /// <summary>
            /// Returns Id.
            /// </summary>
            internal int GetViewId(OrderViewDTO order) {
                return order.Id;
            }
            
            /// <summary>
            /// Returns Id.
            /// </summary>
            internal int GetDtoId(OrderViewDTO order) {
                return order.Id;
            }
            
            /// <summary>
            /// Returns Id.
            /// </summary>
            internal int GetRecordId(OrderViewDTO order) {
                return order.Id;
            }
            
            /// <summary>
            /// Returns Id.
            /// </summary>
            internal int GetItemId(OrderViewDTO order) {
                return order.Id;
            }
            
            /// <summary>
            /// Returns Id.
            /// </summary>
            internal int GetLineId(OrderViewDTO order) {
                return order.Id;
            }
            
            /// <summary>
            /// Returns Id.
            /// </summary>
            internal int GetSourceId(OrderViewDTO order) {
                return order.Id;
            }
            
            /// <summary>
            /// Returns Id, like the other key selectors.
            /// </summary>
            internal int GetKeyId(OrderViewDTO order) {
                return order.Id;
            }
        }
    }
}
