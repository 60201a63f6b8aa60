/*
 * Supplies the filter lists, the reads of selected values and the grid column settings for the
 * billing order search form, all as instance methods on one shared DelegateCache object. The
 * enum-list methods box each value as its own enum type, and the checked-status methods later
 * unbox combo items straight back to that type, so the two sides must agree on what each item
 * holds. Static delegate fields are filled lazily the first time a method needs one and are reused
 * after that. Each column method gets a fluent builder for one BillingOrderSearchDTO property and
 * sets its caption, visibility, width, format or sort order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            public static Func<Gender, string> GenderLabelSelector;
            public static Converter<object, OrderStatus> OrderStatusConverter;
            public static Converter<object, BillingStatus> BillingStatusConverter;
            /// <summary>
            /// These three fields have the signature of the selected-id methods below, and the date
            /// fields further down have the signature of the date methods.
            /// </summary>
            public static Func<RelationSelector, IEnumerable<int>> OrderIdSelectorA;
            public static Func<RelationSelector, IEnumerable<int>> OrderIdSelectorB;
            public static Func<RelationSelector, IEnumerable<int>> OrderIdSelectorC;
            public static Func<LookupPanel, IEnumerable<int>> PatientIdSelectorA;
            public static Func<LookupPanel, IEnumerable<int>> PatientIdSelectorB;
            public static Func<CheckedComboBoxEdit, IEnumerable<OrderStatus>> OrderStatusListSelector;
            public static Func<CheckedComboBoxEdit, IEnumerable<BillingStatus>> BillingStatusListSelector;
            public static Func<DateTimeSelector, DateTime> DateSelectorA;
            public static Func<DateTimeSelector, DateTime> DateSelectorB;
            public static Func<DateTimeSelector, DateTime> DateSelectorC;
            /// <summary>
            /// This is the single object that all the lazily built delegates are bound to, so every
            /// cached delegate calls into the same instance.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            #region Filter values

            internal object[] GetBillingTypes()
            {
                // Cast<object> boxes each value as a BillingType rather than as its underlying
                // integer, so a list filled from this array holds real enum values.
                return Enum.GetValues(typeof(BillingType)).Cast<object>().ToArray();
            }

            internal object[] GetBillingStatuses()
            {
                return Enum.GetValues(typeof(BillingStatus)).Cast<object>().ToArray();
            }

            internal object[] GetOrderRequisitionStatuses()
            {
                return Enum.GetValues(typeof(OrderRequisitionStatus)).Cast<object>().ToArray();
            }

            internal object[] GetOrderStatuses()
            {
                // The items keep their OrderStatus type after boxing; GetCheckedOrderStatuses
                // relies on this when it unboxes checked items with a direct cast.
                return Enum.GetValues(typeof(OrderStatus)).Cast<object>().ToArray();
            }

            internal object[] GetGenderLabels()
            {
                // Enum.GetValues returns the values sorted by their underlying number, so the
                // labels come out in that order and not in declaration order.
                Gender[] genders = Enum.GetValues(typeof(Gender)).Cast<Gender>().ToArray();
                Func<Gender, string> selector = GenderLabelSelector;
                // The delegate is built once and then stored in a static field; every later call
                // reuses the stored delegate instead of allocating a new one.
                if (selector == null)
                {
                    selector = new Func<Gender, string>(Instance.GenderToLabel);
                    GenderLabelSelector = selector;
                }
                // Unlike the other filter lists, this one holds strings, so a list filled from it
                // cannot be unboxed back to Gender.
                return genders.Select(selector).Cast<object>().ToArray();
            }

            internal string GenderToLabel(Gender gender)
            {
                // This is the enum member name; a Gender value with no named member gives its
                // number as text.
                return gender.ToString();
            }

            internal object[] GetEligibilityProcessingStatuses()
            {
                return Enum.GetValues(typeof(EligibilityProcessingStatus)).Cast<object>().ToArray();
            }

            #endregion

            #region Selected ids

            internal IEnumerable<int> GetPrimaryKeys(RelationSelector selector)
            {
                // Returns whatever the selector exposes as CheckedIds, without filtering it here,
                // so an empty check list yields an empty sequence.
                return selector.CheckedIds;
            }

            internal IEnumerable<int> GetSecondaryKeys(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            internal IEnumerable<int> GetTertiaryKeys(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            internal IEnumerable<int> GetItemKeys(LookupPanel panel)
            {
                // Passes the panel's SelectedIdsView through as it is.
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> GetRowKeys(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            #endregion

            #region Checked statuses

            internal IEnumerable<OrderStatus> GetCheckedOrderStatuses(CheckedComboBoxEdit combo)
            {
                // The checked values come back as boxed objects, and the conversion below decides
                // their type.
                List<object> checkedValues = combo.Properties.Items.GetCheckedValues();
                Converter<object, OrderStatus> converter = OrderStatusConverter;
                if (converter == null)
                {
                    converter = new Converter<object, OrderStatus>(Instance.ToOrderStatus);
                    OrderStatusConverter = converter;
                }
                // ConvertAll makes a new list of the same length, so no checked items give an
                // empty list. An item not boxed as OrderStatus, such as a plain int or a string,
                // throws InvalidCastException, and a null item throws NullReferenceException.
                return checkedValues.ConvertAll(converter);
            }

            internal OrderStatus ToOrderStatus(object value)
            {
                // This unboxes the value, so it works only on a boxed OrderStatus, as produced by
                // GetOrderStatuses.
                return (OrderStatus)value;
            }

            internal IEnumerable<BillingStatus> GetCheckedBillingStatuses(CheckedComboBoxEdit combo)
            {
                List<object> checkedValues = combo.Properties.Items.GetCheckedValues();
                Converter<object, BillingStatus> converter = BillingStatusConverter;
                if (converter == null)
                {
                    converter = new Converter<object, BillingStatus>(Instance.ToBillingStatus);
                    BillingStatusConverter = converter;
                }
                // Follows the same rule as the order status list: each checked item must be a
                // boxed BillingStatus.
                return checkedValues.ConvertAll(converter);
            }

            internal BillingStatus ToBillingStatus(object value)
            {
                return (BillingStatus)value;
            }

            #endregion

            #region Dates

            internal DateTime GetFromDateOrMin(DateTimeSelector selector)
            {
                // When no date is chosen, the method returns DateTimeSqlRange.MinValue, so callers
                // always receive a DateTime and never a null. For example, an empty selector gives
                // DateTimeSqlRange.MinValue, and a chosen date is returned unchanged.
                DateTime? value = selector.Value;
                if (!value.HasValue)
                {
                    return DateTimeSqlRange.MinValue;
                }
                // HasValue was checked above, so GetValueOrDefault here returns the chosen date
                // itself.
                return value.GetValueOrDefault();
            }

            internal DateTime GetToDateOrMin(DateTimeSelector selector)
            {
                // Works the same way as GetFromDateOrMin: no value gives
                // DateTimeSqlRange.MinValue.
                DateTime? value = selector.Value;
                if (!value.HasValue)
                {
                    return DateTimeSqlRange.MinValue;
                }
                return value.GetValueOrDefault();
            }

            internal DateTime GetCreatedDateOrMin(DateTimeSelector selector)
            {
                // Works the same way as the other two date reads.
                DateTime? value = selector.Value;
                if (!value.HasValue)
                {
                    return DateTimeSqlRange.MinValue;
                }
                return value.GetValueOrDefault();
            }

            #endregion

            #region Method Column definition

            internal void ConfigureIdColumnDescending(GridColumnBuilder2<BillingOrderSearchDTO, int> column)
            {
                // The column is hidden but still sorted descending, so the grid opens with the
                // largest value first: ids 5, 12 and 9 are shown as 12, 9, 5.
                column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false).WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ConfigureTextColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                // Visible columns in this group switch auto sizing off with NotSet and take a
                // fixed width, mostly 90.
                column.WithCaption(ResourceStrings.GetString2(150837)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureCountColumn(GridColumnBuilder2<BillingOrderSearchDTO, int> column)
            {
                // Besides hiding the column, HideFromCustomization is called as well; the hidden
                // columns that only call WithVisible(false) skip that call.
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureNullableDateColumn(GridColumnBuilder2<BillingOrderSearchDTO, DateTime?> column)
            {
                // This visible date column uses a display format key that differs from the one
                // shared by the hidden date columns further down.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureReferenceColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107056)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureAmountColumn(GridColumnBuilder2<BillingOrderSearchDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(200055)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureDescriptionColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureNoteColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107156)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureHiddenTextColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                // Despite the method name, this column is not hidden: it stays visible at width
                // 90, and both auto filter and column filtering are turned off.
                column.WithCaption(ResourceStrings.GetString2(394154)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90).WithAutoFilter(false).WithAllowFilter(false);
            }

            internal void ConfigureFilterableColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                // Only the visibility is set here; HideFromCustomization is not called.
                column.WithCaption(ResourceStrings.GetString2(18281)).WithVisible(false);
            }

            internal void ConfigureTitleColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17576)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureBillingTypeColumn(GridColumnBuilder2<BillingOrderSearchDTO, BillingType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151131)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureNullableIdColumn(GridColumnBuilder2<BillingOrderSearchDTO, int?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(412835)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureWideTextColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                // This is the one column here given a width of 110 instead of 90.
                column.WithCaption(ResourceStrings.GetString2(151146)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(110);
            }

            internal void ConfigureNullableCountColumn(GridColumnBuilder2<BillingOrderSearchDTO, int?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(412858)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureTagColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(412875)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureOrderStatusColumn(GridColumnBuilder2<BillingOrderSearchDTO, OrderStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureBillingStatusColumn(GridColumnBuilder2<BillingOrderSearchDTO, BillingStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(171959)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureLookupColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(286403)).WithVisible(false);
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<BillingOrderSearchDTO, DateTime> column)
            {
                // The hidden date columns here share one display-format resource key.
                column.WithCaption(ResourceStrings.GetString2(6917)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            internal void ConfigureNullableDateRangeColumn(GridColumnBuilder2<BillingOrderSearchDTO, DateTime?> column)
            {
                // This uses the same format key as ConfigureDateColumn, applied to a nullable
                // date.
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            internal void ConfigureDateRangeColumn(GridColumnBuilder2<BillingOrderSearchDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(162413)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            internal void ConfigureSearchColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160717)).WithVisible(false);
            }

            internal void ConfigureNullableSortColumn(GridColumnBuilder2<BillingOrderSearchDTO, int?> column)
            {
                // Like the other hidden integer columns, this one also calls
                // HideFromCustomization.
                column.WithCaption(ResourceStrings.GetString2(6020)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// The search columns past PatientCityId (address, physicians, insurance, fees, eligibility) have no
            /// configure method of their own: they stand hidden, like the other extra search columns above.
            /// </summary>
            internal void ConfigureHiddenColumn<TValue>(GridColumnBuilder2<BillingOrderSearchDTO, TValue> column)
            {
                // Only visibility changes here; the caption, width and format stay as the builder
                // already has them.
                column.WithVisible(false);
            }

            #endregion
        }
    }
}
