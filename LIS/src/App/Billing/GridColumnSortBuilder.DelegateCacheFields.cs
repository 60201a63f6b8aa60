/*
 * Decides per client whether an IxteVo order should be published, and holds a nested set of static
 * delegate fields with the instance methods whose signatures match them, for grid and filter code
 * to use. ShouldPublishOrder reads the publisher settings keyed by client id. The nested cache
 * exposes one shared Instance whose methods turn filter controls into typed values (checked combo
 * items, selected ids, dates with a minimum fallback) and give grid columns their caption, width,
 * format and auto-size settings through fluent builder chains. Two of the converter fields are
 * filled on first use and reused after that.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{

    internal partial class GridColumnSortBuilder : GridForm
    {
        /// <summary>
        /// Settings keyed by client id, as ShouldPublishOrder looks them up with data.ClientId. It
        /// must be assigned before ShouldPublishOrder runs, because the lookup is called on it with
        /// no null check.
        /// </summary>
        private IDictionary<int, IxtevoPublisherSettingDTO> publisherSettings;

        /// <summary>
        /// Returns true only when all three hold: the order's client has a settings entry, that
        /// entry has UseOnlyFinalResults set, and the order's status is not Final. A client with no
        /// entry, or with the flag off, always gives false. For example, a Final order under a
        /// flagged client gives false, and a non-Final order under the same client gives true.
        /// </summary>
        private bool ShouldPublishOrder(OrderIxteVoDTO data)
        {
            IxtevoPublisherSettingDTO ixtevoPublisherSettingDTO;

            // A missing client id is not an error here; TryGetValue returns false and the method
            // falls through to the false at the end.
            if (publisherSettings.TryGetValue(data.ClientId, out ixtevoPublisherSettingDTO))
            {
                if (ixtevoPublisherSettingDTO.UseOnlyFinalResults)
                {
                    return data.Status != OrderStatus.Final;
                }
            }

            return false;
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            public static Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>, IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>> OrderQueryIdentity;
            public static Converter<object, string> ObjectToStringConverter;
            public static Func<CheckedComboBoxEdit, IEnumerable<string>> CheckedItemStrings;
            public static Converter<object, OrderStatus> ObjectToOrderStatusConverter;
            public static Func<CheckedComboBoxEdit, IEnumerable<OrderStatus>> CheckedStatuses;
            public static Func<RelationSelector, IEnumerable<int>> SelectSourceIds;
            public static Func<LookupPanel, IEnumerable<int>> DetailIdSelectorOne;
            public static Func<LookupPanel, IEnumerable<int>> DetailIdSelectorTwo;
            public static Func<LookupPanel, IEnumerable<int>> DetailIdSelectorThree;
            public static Func<LookupPanel, IEnumerable<int>> DetailIdSelectorFour;
            public static Func<DateTimeSelector, DateTime> StartDateSelector;
            public static Func<DateTimeSelector, DateTime> EndDateSelector;
            public static Func<DateTimeSelector, DateTime> ReportDateSelector;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, string>> SetIxteVoWidth;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, DateTime?>> SetIxteVoDateFormat;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, string>> SetIxteVoNoteCaption;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, string>> SetIxteVoLabelCaption;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, DateTime?>> SetIxteVoDateCaption;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, string>> SetIxteVoMemoCaption;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, string>> SetIxteVoTextCaption;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, OrderStatus>> SetIxteVoStatusStyle;
            public static Func<OrderStatus, string> OrderStatusName;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, string>> SetIxteVoCodeCaption;
            public static Action<GridColumnBuilder2<OrderIxteVoDTO, string>> SetIxteVoCommentCaption;
            public static Func<OrderStatus, bool> StatusValidityCheck;
            public static Action<GridColumnBuilder2<TestItem, string>> CodedItemDisplayOrder;
            public static Action<GridColumnConfigurator<TestItem>> ApplyUnitRowDefaults;
            public static Action<GridColumnBuilder2<TestItem, string>> CodedItemNameOrder;
            public static Action<GridColumnConfigurator<TestItem>> ApplyUnitRowOptions;
            public static Action<IDtoQuery2<TestItem>> ApplyUnitColumnFormat;
            public static Action<GridConfigurator<TestItem>> ApplyUnitColumnLayout;
            public static Action<GridColumnBuilder2<ClientSummary, string>> CodedRecordDisplayOrder;
            public static Action<GridColumnConfigurator<ClientSummary>> ApplySecondaryRowOptions;
            public static Action<GridColumnBuilder2<ClientSummary, string>> CodedRecordNameOrder;
            public static Action<GridColumnConfigurator<ClientSummary>> ApplySecondaryRowLayout;
            public static Action<IDtoQuery2<ClientSummary>> ApplySecondaryColumnFormat;
            public static Action<GridConfigurator<ClientSummary>> ApplySecondaryColumnLayout;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientTextColumnCaption;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientCodeColumnCaption;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientNameColumnCaption;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> SetPatientDateColumnCaption;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientNoteColumnCaption;
            public static Action<GridColumnConfigurator<PatientModel2>> ApplyPatientRowOptions;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientLabelColumnCaption;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientMemoColumnCaption;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientCommentColumnCaption;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> SetPatientDueDateColumnCaption;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientTitleColumnCaption;
            public static Action<GridColumnConfigurator<PatientModel2>> ApplyPatientRowLayout;
            public static Action<IDtoQuery<PatientDTO, PatientModel2>> ApplyPatientColumnFormat;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientSummaryColumnCaption;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientRemarkColumnCaption;
            public static Action<GridBinder<PatientDTO, PatientModel2>> ApplyPatientColumnLayout;
            public static Action<GridColumnBuilder2<UnitDTO, string>> SetUnitNameColumnCaption;
            public static Action<GridColumnConfigurator<UnitDTO>> ApplyUnitRowFormat;
            public static Action<GridColumnBuilder2<UnitDTO, string>> SetUnitCodeColumnCaption;
            public static Action<GridColumnConfigurator<UnitDTO>> ApplyUnitRowStyle;
            public static Action<IDtoQuery2<UnitDTO>> ApplyUnitColumnStyle;
            public static Action<GridColumnBuilder2<UnitDTO, string>> SetUnitTitleColumnCaption;
            public static Action<GridColumnBuilder2<UnitDTO, string>> SetUnitNoteColumnCaption;
            public static Action<GridConfigurator<UnitDTO>> ApplyUnitColumnOptions;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianActiveDisplayHandler;
            public static Action<GridColumnConfigurator<PhysicianDTO>> ApplyPhysicianRowFormat;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> ActiveDisplaySort;
            public static Action<GridColumnConfigurator<PhysicianDTO>> ApplyPhysicianRowStyle;
            public static Action<IDtoQuery2<PhysicianDTO>> ApplyPhysicianColumnStyle;
            public static Action<GridConfigurator<PhysicianDTO>> ApplyPhysicianColumnOptions;
            public static Func<OrderIxteVoDTO, int> SelectClientId;
            public static Func<OrderIxteVoDTO, int> SelectOrderId;
            public static Func<OrderIxteVoDTO, int> SelectPublisherId;
            public static Func<OrderIxteVoDTO, int> SelectStatusCode;
            public static Func<object, bool> IsIxteVoDto;
            public static Func<object, OrderIxteVoDTO> CastToIxteVoDto;

            /// <summary>
            /// The single instance used as the target when the lazy converters are bound. Because
            /// it is static readonly, every caller shares the same delegate targets.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            #region Methods

            /// <summary>
            /// Identity projection that matches the shape of OrderQueryIdentity. It returns the
            /// same query unchanged and adds no filter.
            /// </summary>
            internal IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order> PassThroughOrders(IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order> orders)
            {
                return orders;
            }

            internal IEnumerable<string> GetCheckedStrings(CheckedComboBoxEdit comboBox)
            {
                // The ?? assignment binds ObjectToStringConverter to Instance.ConvertToString on
                // the first call and reuses the stored delegate on later calls. ConvertAll builds
                // a new list, so an empty checked set gives an empty list, not null.
                return comboBox.Properties.Items.GetCheckedValues().ConvertAll(ObjectToStringConverter ?? (ObjectToStringConverter = Instance.ConvertToString));
            }

            internal string ConvertToString(object value)
            {
                // A null checked value would throw NullReferenceException here, because ToString
                // is called directly on it.
                return value.ToString();
            }

            internal IEnumerable<OrderStatus> GetCheckedStatuses(CheckedComboBoxEdit comboBox)
            {
                // The same lazy binding as GetCheckedStrings, this time filling
                // ObjectToOrderStatusConverter with ConvertToOrderStatus. The result is a list of
                // statuses built from the combo items that are checked.
                return comboBox.Properties.Items.GetCheckedValues().ConvertAll(ObjectToOrderStatusConverter ?? (ObjectToOrderStatusConverter = Instance.ConvertToOrderStatus));
            }

            internal OrderStatus ConvertToOrderStatus(object value)
            {
                // This is an unboxing cast. A null item throws NullReferenceException, and an item
                // of an unrelated type throws InvalidCastException, so the combo items have to
                // hold OrderStatus values.
                return (OrderStatus)value;
            }

            internal IEnumerable<int> GetSourceIds(RelationSelector selector)
            {
                // Returns the selector's CheckedIds sequence directly, without copying or
                // filtering it.
                return selector.CheckedIds;
            }

            /// <summary>
            /// GetDetailIdsA through GetDetailIdsD have identical bodies that each return
            /// SelectedIdsView. They differ only in identity, matching the four separate
            /// DetailIdSelector fields.
            /// </summary>
            internal IEnumerable<int> GetDetailIdsA(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> GetDetailIdsB(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> GetDetailIdsC(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> GetDetailIdsD(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal DateTime GetStartDateOrMin(DateTimeSelector selector)
            {
                var value = selector.Value;
                // An empty selector maps to DateTimeSqlRange.MinValue, so callers always receive a
                // non-null DateTime; a set value is returned unchanged. GetEndDateOrMin and
                // GetReportDateOrMin below follow the same rule.
                return value == null ? DateTimeSqlRange.MinValue : value.GetValueOrDefault();
            }

            internal DateTime GetEndDateOrMin(DateTimeSelector selector)
            {
                var value = selector.Value;
                // Like the start date, an empty end date falls back to the minimum, not to a
                // maximum.
                return value == null ? DateTimeSqlRange.MinValue : value.GetValueOrDefault();
            }

            internal DateTime GetReportDateOrMin(DateTimeSelector selector)
            {
                var value = selector.Value;
                // Same null-to-minimum fallback as the two methods above.
                return value == null ? DateTimeSqlRange.MinValue : value.GetValueOrDefault();
            }

            internal void ApplyIxteVoWidth(GridColumnBuilder2<OrderIxteVoDTO, string> column)
            {
                // Each column helper chains builder calls, starting with the caption from a
                // numeric resource id. This one then adds a fixed width of 90.
                column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
            }

            internal void ApplyIxteVoDateFormat(GridColumnBuilder2<OrderIxteVoDTO, DateTime?> column)
            {
                // A nullable date column gets a caption, a width of 120 and a display format, and
                // the format string is also taken from resources.
                column.WithCaption(ResourceStrings.GetString2(393330)).WithWidth(120).WithDisplayFormat(ResourceStrings.GetString2(146199));
            }

            internal void ApplyIxteVoNoteCaption(GridColumnBuilder2<OrderIxteVoDTO, string> column)
            {
                // This helper only sets a caption. Width and other settings keep whatever defaults
                // the builder has.
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyIxteVoLabelCaption(GridColumnBuilder2<OrderIxteVoDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// A second date column, narrower at 80, with its own resource-based display format
            /// separate from the one used in ApplyIxteVoDateFormat.
            /// </summary>
            internal void ApplyIxteVoDateCaption(GridColumnBuilder2<OrderIxteVoDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithWidth(80).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ApplyIxteVoMemoCaption(GridColumnBuilder2<OrderIxteVoDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void ApplyIxteVoTextCaption(GridColumnBuilder2<OrderIxteVoDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281));
            }

            internal void ApplyIxteVoStatusStyle(GridColumnBuilder2<OrderIxteVoDTO, OrderStatus> column)
            {
                // The status column sets the width to 120 first and then chooses DisplayedCells
                // auto-sizing, so how wide it ends up also depends on the cells on screen.
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithWidth(120)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string OrderStatusToString(OrderStatus status)
            {
                // Matches the shape of OrderStatusName, so it can supply the display text for a
                // status value.
                return status.ValueToString(true);
            }

            internal void ApplyIxteVoCodeCaption(GridColumnBuilder2<OrderIxteVoDTO, string> column)
            {
                // Same chain as the status column, applied to a string column: caption, width 120
                // and DisplayedCells auto-sizing.
                column.WithCaption(ResourceStrings.GetString2(393365))
                    .WithWidth(120)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ApplyIxteVoCommentCaption(GridColumnBuilder2<OrderIxteVoDTO, string> column)
            {
                // The narrowest of the auto-sized columns at 80, and the only helper here that
                // turns filtering off on its column with WithAllowFilter(false).
                column.WithCaption(ResourceStrings.GetString2(393404))
                    .WithWidth(80)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                    .WithAllowFilter(false);
            }

            internal bool IsValidOrderStatus(OrderStatus status)
            {
                // Rejects the two aggregate values All and None, so only concrete statuses pass.
                // For example, Final passes, while All or None gives false.
                return status != OrderStatus.All && status != OrderStatus.None;
            }

            #endregion
        }
    }

}
