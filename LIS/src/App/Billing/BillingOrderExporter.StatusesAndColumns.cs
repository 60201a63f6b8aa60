/*
 * Supplies the helpers behind the billing order search grid: readers that turn filter controls
 * into id lists, status lists and dates, and column setters that give each BillingOrderSearchDTO
 * column its caption, width, visibility and format. The helpers are instance methods reached
 * through the static Instance, and the two status converters bind to that instance. Each converter
 * is built on the first status read and then kept in a static field. The date readers replace an
 * empty selector with DateTimeSqlRange.MinValue, so callers get a plain DateTime rather than null.
 * Column captions and display formats are looked up in ResourceStrings by numeric key.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal partial class BillingOrderExporter : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The two converter fields start null and are filled the first time
            /// GetCheckedOrderStatuses or GetCheckedBillingStatuses runs; later calls reuse the
            /// stored delegate.
            /// </summary>
            public static Converter<object, MIVITIX.Core.Shared.Enums.OrderStatus> OrderStatusConverter;
            public static Converter<object, MIVITIX.Core.Shared.Enums.BillingStatus> BillingStatusConverter;
            /// <summary>
            /// Delegate slots typed for the selector readers below; the code here only reads and
            /// fills the two converter fields above.
            /// </summary>
            public static Func<RelationSelector, IEnumerable<int>> OrderGroupIds;
            public static Func<LookupPanel, IEnumerable<int>> OrderRecordIds;
            public static Func<RelationSelector, IEnumerable<int>> OrderGroupKeys;
            public static Func<LookupPanel, IEnumerable<int>> OrderRecordKeys;
            public static Func<LookupPanel, IEnumerable<int>> OrderRecordSelection;
            public static Func<DevExpress.XtraEditors.CheckedComboBoxEdit, IEnumerable<MIVITIX.Core.Shared.Enums.OrderStatus>> OrderStatusSelection;
            public static Func<DevExpress.XtraEditors.CheckedComboBoxEdit, IEnumerable<MIVITIX.Core.Shared.Enums.BillingStatus>> BillingStatusSelection;
            /// <summary>
            /// Slots shaped for the date readers, which take a DateTimeSelector and yield a
            /// non-null DateTime.
            /// </summary>
            public static Func<DateTimeSelector, DateTime> StartDateSelector;
            public static Func<DateTimeSelector, DateTime> EndDateSelector;
            public static Func<DateTimeSelector, DateTime> DateSelector;
            /// <summary>
            /// Shared instance that the converter delegates bind to; created once when the class is
            /// initialised.
            /// </summary>
            public static readonly BillingOrderExporter.DelegateCache Instance = new BillingOrderExporter.DelegateCache();

            /// <summary>
            /// Returns the query unchanged, so it can stand in for a filter step that adds no
            /// conditions.
            /// </summary>
            internal IQueryable<MIVITIX.Core.Domain.Data.Views.Billing.vwBillingOrders> IdentityQuery(IQueryable<MIVITIX.Core.Domain.Data.Views.Billing.vwBillingOrders> query) {
                return query;
            }

            /// <summary>
            /// Hands back the selector's CheckedIds as they are, with no filtering; GetOrderIds
            /// below has the same body.
            /// </summary>
            internal IEnumerable<int> GetBillingIds(RelationSelector selector) {
                return selector.CheckedIds;
            }

            /// <summary>
            /// Reads SelectedIdsView from the lookup panel; GetFilterOrderIds and GetFilterIds do
            /// the same, so all three give the same ids for the same panel.
            /// </summary>
            internal IEnumerable<int> GetFilterBillingIds(LookupPanel selector) {
                return selector.SelectedIdsView;
            }

            internal IEnumerable<int> GetOrderIds(RelationSelector selector) {
                return selector.CheckedIds;
            }

            internal IEnumerable<int> GetFilterOrderIds(LookupPanel selector) {
                return selector.SelectedIdsView;
            }

            internal IEnumerable<int> GetFilterIds(LookupPanel selector) {
                return selector.SelectedIdsView;
            }

            /// <summary>
            /// Collects the checked items' values and casts each one to OrderStatus through the
            /// cached converter. When nothing is checked the result is an empty list, not null.
            /// </summary>
            internal IEnumerable<MIVITIX.Core.Shared.Enums.OrderStatus> GetCheckedOrderStatuses(DevExpress.XtraEditors.CheckedComboBoxEdit edit) {
                // The `??` stores a new delegate in OrderStatusConverter only while the field is
                // null, so the delegate is allocated once and reused.
                return edit.Properties.Items.GetCheckedValues().ConvertAll<MIVITIX.Core.Shared.Enums.OrderStatus>(OrderStatusConverter ?? (OrderStatusConverter = new Converter<object, MIVITIX.Core.Shared.Enums.OrderStatus>(Instance.ToOrderStatus)));
            }

            /// <summary>
            /// Unboxing cast: a null item throws NullReferenceException, and a boxed value whose
            /// type is neither OrderStatus nor its underlying type throws InvalidCastException.
            /// </summary>
            internal MIVITIX.Core.Shared.Enums.OrderStatus ToOrderStatus(object value) {
                return ((MIVITIX.Core.Shared.Enums.OrderStatus)(value));
            }

            /// <summary>
            /// Same pattern as GetCheckedOrderStatuses, storing its converter in
            /// BillingStatusConverter.
            /// </summary>
            internal IEnumerable<MIVITIX.Core.Shared.Enums.BillingStatus> GetCheckedBillingStatuses(DevExpress.XtraEditors.CheckedComboBoxEdit edit) {
                return edit.Properties.Items.GetCheckedValues().ConvertAll<MIVITIX.Core.Shared.Enums.BillingStatus>(BillingStatusConverter ?? (BillingStatusConverter = new Converter<object, MIVITIX.Core.Shared.Enums.BillingStatus>(Instance.ToBillingStatus)));
            }

            /// <summary>
            /// Unboxing cast with the same failure cases as ToOrderStatus: null throws
            /// NullReferenceException, and a value of the wrong type throws InvalidCastException.
            /// </summary>
            internal MIVITIX.Core.Shared.Enums.BillingStatus ToBillingStatus(object value) {
                return ((MIVITIX.Core.Shared.Enums.BillingStatus)(value));
            }

            /// <summary>
            /// Returns the selected date, or DateTimeSqlRange.MinValue when the selector holds no
            /// value; a date that is set comes back unchanged.
            /// </summary>
            internal DateTime DateOrMinFrom(DateTimeSelector dateSelector) {
                System.Nullable<System.DateTime> DateFrom = dateSelector.Value;
                // Checked before GetValueOrDefault so an empty selector gives MinValue rather than
                // default(DateTime).
                if ((DateFrom == null)) {
                    return LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                }
                return DateFrom.GetValueOrDefault();
            }

            /// <summary>
            /// Same body as DateOrMinFrom: an empty selector also gives DateTimeSqlRange.MinValue
            /// here, not a maximum.
            /// </summary>
            internal DateTime DateOrMinTo(DateTimeSelector dateSelector) {
                System.Nullable<System.DateTime> DateFrom = dateSelector.Value;
                if ((DateFrom == null)) {
                    return LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                }
                return DateFrom.GetValueOrDefault();
            }

            /// <summary>
            /// Third copy of the same mapping: the selected date, or DateTimeSqlRange.MinValue when
            /// none is set.
            /// </summary>
            internal DateTime DateOrMinValue(DateTimeSelector dateSelector) {
                System.Nullable<System.DateTime> DateFrom = dateSelector.Value;
                if ((DateFrom == null)) {
                    return LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                }
                return DateFrom.GetValueOrDefault();
            }

            /// <summary>
            /// Gives the int column a caption but keeps it hidden; unlike HideIdColumn it does not
            /// call HideFromCustomization.
            /// </summary>
            internal void ConfigureIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false);
            }

            /// <summary>
            /// Visible text columns follow one pattern: a resource caption, AutoSizeMode NotSet and
            /// a width of 90. NotSet makes the column use the grid-level auto-size mode, so the
            /// width of 90 is a starting width that the grid mode can override.
            /// </summary>
            internal void ConfigureReferenceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(150837)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            /// <summary>
            /// Hidden and also passed to HideFromCustomization; the hidden columns that skip that
            /// call differ only by leaving it out.
            /// </summary>
            internal void HideIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureDescriptionColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureCodeColumn2(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            /// <summary>
            /// The only visible date column. Its display format uses a different resource key from
            /// the hidden date columns further down.
            /// </summary>
            internal void ConfigureNullableDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, System.Nullable<System.DateTime>> column) {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureNotesColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(107056)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureSortableIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(200055)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureStatusTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(147337)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureLinkTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(107156)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            /// <summary>
            /// Follows the visible-column pattern but also turns off both auto filter and
            /// filtering, so users cannot filter on this column.
            /// </summary>
            internal void ConfigureWrappedTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(394154)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithAutoFilter(false).WithAllowFilter(false).WithWidth(90);
            }

            /// <summary>
            /// Hidden text column with a caption only; it is not passed to HideFromCustomization.
            /// </summary>
            internal void HideTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithVisible(false);
            }

            internal void ConfigureNameColumn2(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(17576)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            /// <summary>
            /// The enum-typed columns (BillingType here, OrderStatus and BillingStatus below) use
            /// the same caption, NotSet and width 90 settings as the text columns.
            /// </summary>
            internal void ConfigureBillingTypeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, MIVITIX.Core.Shared.Enums.BillingType> column) {
                column.WithCaption(ResourceStrings.GetString2(151131)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            /// <summary>
            /// The nullable int id columns here and below are all hidden and all passed to
            /// HideFromCustomization.
            /// </summary>
            internal void HideNullableIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, System.Nullable<int>> column) {
                column.WithCaption(ResourceStrings.GetString2(412835)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// The one visible column set to width 110 instead of 90.
            /// </summary>
            internal void ConfigureWideTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151146)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(110);
            }

            internal void HideNullableKeyColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, System.Nullable<int>> column) {
                column.WithCaption(ResourceStrings.GetString2(412858)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureCustomerNameColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(412875)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            /// <summary>
            /// Shows the OrderStatus value, the same type that GetCheckedOrderStatuses produces for
            /// filtering.
            /// </summary>
            internal void ConfigureOrderStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, MIVITIX.Core.Shared.Enums.OrderStatus> column) {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureBillingStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, MIVITIX.Core.Shared.Enums.BillingStatus> column) {
                column.WithCaption(ResourceStrings.GetString2(171959)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void HideCodeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(286403)).WithVisible(false);
            }

            /// <summary>
            /// The three hidden date columns (this one, HideNullableDateColumn and
            /// HidePaymentDateColumn) share display-format key 146199, so changing that resource
            /// changes all three.
            /// </summary>
            internal void HideDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, System.DateTime> column) {
                column.WithCaption(ResourceStrings.GetString2(6917)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            internal void HideNullableDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, System.Nullable<System.DateTime>> column) {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            internal void HidePaymentDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, System.Nullable<System.DateTime>> column) {
                column.WithCaption(ResourceStrings.GetString2(162413)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }

            internal void HideNoteColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160717)).WithVisible(false);
            }

            /// <summary>
            /// Hidden sort key column, kept out of customization like the other nullable id
            /// columns.
            /// </summary>
            internal void HideSortKeyColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, System.Nullable<int>> column) {
                column.WithCaption(ResourceStrings.GetString2(6020)).WithVisible(false).HideFromCustomization();
            }

            internal void HideSubjectColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(285799)).WithVisible(false);
            }

            internal void HideLinkIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, System.Nullable<int>> column) {
                column.WithCaption(ResourceStrings.GetString2(6033)).WithVisible(false).HideFromCustomization();
            }

            internal void HideReferenceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(285700)).WithVisible(false);
            }

            /// <summary>
            /// Last of the hidden nullable id columns; it follows the same caption,
            /// WithVisible(false) and HideFromCustomization sequence.
            /// </summary>
            internal void HideGroupIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO, System.Nullable<int>> column) {
                column.WithCaption(ResourceStrings.GetString2(6048)).WithVisible(false).HideFromCustomization();
            }
        }
    }
}
