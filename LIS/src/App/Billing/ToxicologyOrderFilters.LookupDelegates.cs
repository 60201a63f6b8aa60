/*
 * Supplies the values behind the filter controls: arrays of each enum's values for lookup lists,
 * the checked IDs from relation selectors, checked combo box items converted to strings or enum
 * values, and dates from date selectors with a fallback when none is picked. One shared instance
 * holds the methods. Static converter delegates bound to that instance are built the first time
 * each conversion runs and are reused afterwards.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using MIVITIX.Core.Shared.Enums;
using LIS.Utils.DateTimes;

namespace App.Billing {

    internal partial class ToxicologyOrderFilters : GridEditForm {

        private sealed partial class DelegateCache {
            /// <summary>
            /// Created during static initialization, so it already exists when the converters below
            /// are first bound to its methods.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// Each of these converters stays null until the first call of its matching Get method,
            /// which assigns it once.
            /// </summary>
            public static Converter<object, string> ToStringConverter;
            public static Converter<object, OrderStatus> OrderStatusConverter;
            public static Converter<object, BillingStatus> BillingStatusConverter;

            internal object[] GetBillingTypes() {
                // Enum.GetValues returns the values sorted by their underlying numbers, and the
                // boxed array can be used directly as lookup items.
                return Enum.GetValues(typeof(BillingType)).Cast<object>().ToArray();
            }

            internal object[] GetBillingStatuses() {
                return Enum.GetValues(typeof(BillingStatus)).Cast<object>().ToArray();
            }

            internal object[] GetOrderRequisitionStatuses() {
                return Enum.GetValues(typeof(OrderRequisitionStatus)).Cast<object>().ToArray();
            }

            internal object[] GetOrderStatuses() {
                return Enum.GetValues(typeof(OrderStatus)).Cast<object>().ToArray();
            }

            internal object[] GetGenders() {
                return Enum.GetValues(typeof(Gender)).Cast<object>().ToArray();
            }

            internal IEnumerable<int> GetSelectedIds(RelationSelector selector) {
                // Returns the selector's CheckedIds as they are, just as GetRequestedIds,
                // GetCheckedIds and GetPendingIds do.
                return selector.CheckedIds;
            }

            internal IEnumerable<int> GetRequestedIds(RelationSelector selector) {
                return selector.CheckedIds;
            }

            internal IEnumerable<int> GetCheckedIds(RelationSelector selector) {
                return selector.CheckedIds;
            }

            internal IEnumerable<string> GetCheckedValueStrings(CheckedComboBoxEdit edit) {
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                if (ToStringConverter == null) {
                    ToStringConverter = new Converter<object, string>(Instance.ConvertToText);
                }
                // ConvertAll builds a new list with one entry per checked value, in the same
                // order, so no checked items gives an empty list.
                return checkedValues.ConvertAll(ToStringConverter);
            }

            internal string ConvertToText(object value) {
                // A null item would throw NullReferenceException here.
                return value.ToString();
            }

            internal IEnumerable<OrderStatus> GetCheckedOrderStatuses(CheckedComboBoxEdit edit) {
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                if (OrderStatusConverter == null) {
                    OrderStatusConverter = new Converter<object, OrderStatus>(Instance.ToOrderStatus);
                }
                return checkedValues.ConvertAll(OrderStatusConverter);
            }

            internal OrderStatus ToOrderStatus(object value) {
                // The unboxing succeeds for a boxed OrderStatus or its underlying integer type,
                // and otherwise throws InvalidCastException. A null value throws
                // NullReferenceException, and ToBillingStatus behaves the same way.
                return (OrderStatus)value;
            }

            internal IEnumerable<BillingStatus> GetCheckedBillingStatuses(CheckedComboBoxEdit edit) {
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                if (BillingStatusConverter == null) {
                    BillingStatusConverter = new Converter<object, BillingStatus>(Instance.ToBillingStatus);
                }
                return checkedValues.ConvertAll(BillingStatusConverter);
            }

            internal BillingStatus ToBillingStatus(object value) {
                return (BillingStatus)value;
            }

            internal DateTime GetStartDate(DateTimeSelector selector) {
                DateTime? value = selector.Value;
                // An unset selector gives DateTimeSqlRange.MinValue instead of null, so callers
                // always get a DateTime. For example, a null Value returns MinValue, while a
                // chosen date is returned unchanged.
                return value.HasValue ? value.Value : DateTimeSqlRange.MinValue;
            }

            internal DateTime GetEndDate(DateTimeSelector selector) {
                DateTime? value = selector.Value;
                // Uses the same MinValue fallback as GetStartDate when nothing is selected.
                return value.HasValue ? value.Value : DateTimeSqlRange.MinValue;
            }

            internal DateTime GetEffectiveDate(DateTimeSelector selector) {
                DateTime? value = selector.Value;
                return value.HasValue ? value.Value : DateTimeSqlRange.MinValue;
            }

            internal IEnumerable<int> GetPendingIds(RelationSelector selector) {
                return selector.CheckedIds;
            }
        }
    }
}
