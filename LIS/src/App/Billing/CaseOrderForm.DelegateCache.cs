/*
 * Supplies the callbacks that CaseOrderForm passes to its query and grid-setup code. There are
 * three kinds: an identity query step, readers that pull checked values, selected IDs or dates out
 * of editor controls, and column setups that set captions, widths and formats on grid column
 * builders. Each public static field is a delegate slot that starts null. GetCheckedItemTexts,
 * GetCheckedOrderStatuses and SortLabOrders fill their slots on first use with a delegate bound to
 * the shared Instance, and later calls reuse that delegate. Captions and format strings come from
 * ResourceStrings by integer key.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CaseOrderForm : GridForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Every delegate field here starts null. The methods in this class assign only
            /// CheckedValueToText, CheckedValueToOrderStatus, LabOrderSortSetup and
            /// LabOrderSortReset, each the first time it is needed.
            /// </summary>
            public static Func<IQueryable<Order>, IQueryable<Order>> PassThroughOrderQuery;
            public static Converter<object, string> CheckedValueToText;
            public static Func<CheckedComboBoxEdit, IEnumerable<string>> CheckedItemTexts;
            /// <summary>
            /// Filled lazily by GetCheckedOrderStatuses and then reused, so the converter is
            /// allocated once per process unless something resets the field.
            /// </summary>
            public static Converter<object, OrderStatus> CheckedValueToOrderStatus;
            public static Func<CheckedComboBoxEdit, IEnumerable<OrderStatus>> CheckedOrderStatuses;
            public static Func<RelationSelector, IEnumerable<int>> OrderIdSelector;
            public static Func<LookupPanel, IEnumerable<int>> ItemIdSelector;
            public static Func<LookupPanel, IEnumerable<int>> LinkedItemIdSelector;
            public static Func<LookupPanel, IEnumerable<int>> ReferencedItemIdSelector;
            public static Func<LookupPanel, IEnumerable<int>> AssignedItemIdSelector;
            public static Func<DateTimeSelector, DateTime> StartDateSelector;
            public static Func<DateTimeSelector, DateTime> EndDateSelector;
            public static Func<DateTimeSelector, DateTime> CreatedDateSelector;
            public static Action<GridColumnBuilder2<OrderPracticeFusionDTO, string>> FusionTextSetup;
            public static Action<GridColumnBuilder2<OrderPracticeFusionDTO, DateTime?>> FusionDateSetup;
            public static Func<DateTime?, string> DateToTextFormatter;
            public static Action<GridColumnBuilder2<OrderPracticeFusionDTO, string>> FusionTextReset;
            public static Action<GridColumnBuilder2<OrderPracticeFusionDTO, string>> FusionTextClear;
            public static Action<GridColumnBuilder2<OrderPracticeFusionDTO, DateTime?>> FusionDateReset;
            public static Action<GridColumnBuilder2<OrderPracticeFusionDTO, string>> FusionTextAlign;
            public static Action<GridColumnBuilder2<OrderPracticeFusionDTO, string>> FusionTextWidth;
            public static Action<GridColumnBuilder2<OrderPracticeFusionDTO, OrderStatus>> FusionStatusSetup;
            public static Func<OrderStatus, string> OrderStatusText;
            public static Action<GridColumnBuilder2<OrderPracticeFusionDTO, string>> FusionTextHeader;
            public static Func<OrderStatus, bool> OrderStatusIsValid;
            public static Action<GridColumnBuilder2<TestItem, string>> CodeFilterHandler;
            /// <summary>
            /// Assigned on the first SortLabOrders call. A value stored here beforehand takes
            /// precedence over the default built there.
            /// </summary>
            public static Action<GridColumnConfigurator<TestItem>> LabOrderSortSetup;
            public static Action<GridColumnBuilder2<TestItem, string>> ActiveDisplayFilterHandler;
            public static Action<GridColumnConfigurator<TestItem>> LabOrderSortReset;
            public static Action<IDtoQuery2<TestItem>> LabOrderFormatSetup;
            public static Action<GridConfigurator<TestItem>> LabOrderEditorSetup;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ClientTextSetup;
            public static Action<GridColumnConfigurator<ClientSummary>> ClientSortSetup;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ClientTextReset;
            public static Action<GridColumnConfigurator<ClientSummary>> ClientSortReset;
            public static Action<IDtoQuery2<ClientSummary>> ClientFormatSetup;
            public static Action<GridConfigurator<ClientSummary>> ClientEditorSetup;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderTextSetup;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderTextReset;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderTextClear;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> ProviderDateSetup;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderTextAlign;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientCodeSortHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderTextWidth;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderTextHeader;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderTextFooter;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> ProviderDateReset;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderTextFilter;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientNameSortHandler;
            public static Action<IDtoQuery<PatientDTO, PatientModel2>> PatientProviderSetup;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderNoteSetup;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ProviderNoteReset;
            public static Action<GridBinder<PatientDTO, PatientModel2>> PatientProviderLookupSetup;
            public static Action<GridColumnBuilder2<UnitDTO, string>> UnitActiveSortCallback;
            public static Action<GridColumnConfigurator<UnitDTO>> UnitSortSetup;
            public static Action<GridColumnBuilder2<UnitDTO, string>> UnitNameSortCallback;
            public static Action<GridColumnConfigurator<UnitDTO>> UnitSortReset;
            public static Action<IDtoQuery2<UnitDTO>> UnitFormatSetup;
            public static Action<GridColumnBuilder2<UnitDTO, string>> UnitCodeFilterCallback;
            public static Action<GridColumnBuilder2<UnitDTO, string>> UnitActiveFilterCallback;
            public static Action<GridConfigurator<UnitDTO>> UnitEditorSetup;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianActiveSortCallback;
            public static Action<GridColumnConfigurator<PhysicianDTO>> PhysicianNpiSortCallback;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> CachedSortAction;
            public static Action<GridColumnConfigurator<PhysicianDTO>> PhysicianLastNameSortCallback;
            public static Action<IDtoQuery2<PhysicianDTO>> PhysicianFormatSetup;
            public static Action<GridConfigurator<PhysicianDTO>> PhysicianEditorSetup;
            public static Func<OrderPracticeFusionDTO, int> FusionIdSelector;
            public static Func<OrderPracticeFusionDTO, int> FusionCountSelector;
            public static Func<OrderPracticeFusionDTO, int> FusionRankSelector;
            public static Func<OrderPracticeFusionDTO, int> FusionSortKeySelector;
            public static Func<OrderPracticeFusionDTO, int> FusionWeightSelector;
            public static Func<OrderPracticeFusionDTO, bool> FusionIsActivePredicate;
            public static Func<object, bool> NonNullPredicate;
            public static Func<object, OrderPracticeFusionDTO> ObjectToFusionDto;

            /// <summary>
            /// The one object that the lazily built delegates bind to. As a static readonly field
            /// it is created during type initialization, before any static member of the class is
            /// first used.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Identity transform that returns the query unchanged, with no filter, sort or paging
            /// added. It fits where a query-shaping delegate is required but no change is wanted.
            /// </summary>
            internal IQueryable<Order> ReturnOrderQuery(IQueryable<Order> query)
            {
                return query;
            }

            internal IEnumerable<string> GetCheckedItemTexts(CheckedComboBoxEdit edit)
            {
                // GetCheckedValues yields a List<object>, so ConvertAll below builds a new list of
                // the same length and order. An empty selection gives an empty list, not null.
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                // Builds the converter once and keeps it in the static field for later calls. If
                // the field was already set elsewhere, that delegate is used instead of
                // ValueToText.
                if (CheckedValueToText == null)
                {
                    CheckedValueToText = new Converter<object, string>(Instance.ValueToText);
                }
                return checkedValues.ConvertAll(CheckedValueToText);
            }

            internal string ValueToText(object value)
            {
                // A null checked value makes this throw NullReferenceException. An empty selection
                // never reaches here.
                return value.ToString();
            }

            internal IEnumerable<OrderStatus> GetCheckedOrderStatuses(CheckedComboBoxEdit edit)
            {
                // Same lazy caching as GetCheckedItemTexts, written as a single expression. The ??
                // assignment stores the new converter and also passes it to ConvertAll.
                return edit.Properties.Items.GetCheckedValues()
                    .ConvertAll(CheckedValueToOrderStatus ?? (CheckedValueToOrderStatus = new Converter<object, OrderStatus>(Instance.ValueToOrderStatus)));
            }

            internal OrderStatus ValueToOrderStatus(object value)
            {
                // Unboxing cast: a boxed OrderStatus, or a boxed value of its exact underlying
                // integer type, succeeds. Any other type throws InvalidCastException, and null
                // throws NullReferenceException.
                return (OrderStatus)value;
            }

            internal IEnumerable<int> SelectOrderIds(RelationSelector selector)
            {
                // Returns the selector's CheckedIds collection directly rather than a copy, so the
                // caller sees whatever that property exposes.
                return selector.CheckedIds;
            }

            internal IEnumerable<int> SelectItemIds(LookupPanel panel)
            {
                // SelectItemIds, SelectLinkedItemIds, SelectReferencedItemIds and
                // SelectAssignedItemIds have identical bodies. Each returns the panel's
                // SelectedIdsView as-is.
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> SelectLinkedItemIds(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> SelectReferencedItemIds(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> SelectAssignedItemIds(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal DateTime GetStartDateOrMin(DateTimeSelector selector)
            {
                // An empty selector yields DateTimeSqlRange.MinValue instead of null, so the
                // caller always gets a non-null DateTime. For example, no date picked gives
                // MinValue, and a picked date comes back unchanged. GetValueOrDefault is reached
                // only when HasValue is true, so it returns the stored date.
                DateTime? value = selector.Value;
                return value.HasValue ? value.GetValueOrDefault() : DateTimeSqlRange.MinValue;
            }

            internal DateTime GetEndDateOrMin(DateTimeSelector selector)
            {
                // The end date also falls back to the minimum, not to a maximum. An empty end
                // selector therefore produces the same value as an empty start selector.
                DateTime? value = selector.Value;
                return value.HasValue ? value.GetValueOrDefault() : DateTimeSqlRange.MinValue;
            }

            internal DateTime GetCreatedDateOrMin(DateTimeSelector selector)
            {
                // Same fallback as the start and end readers: no value means
                // DateTimeSqlRange.MinValue.
                DateTime? value = selector.Value;
                return value.HasValue ? value.GetValueOrDefault() : DateTimeSqlRange.MinValue;
            }

            internal void SetFusionTextWidthAction(GridColumnBuilder2<OrderPracticeFusionDTO, string> column)
            {
                // Sets a resource caption and a fixed width of 90 through the builder's chained
                // With calls.
                column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
            }

            internal void SetFusionDateFormat(GridColumnBuilder2<OrderPracticeFusionDTO, DateTime?> column)
            {
                // Uses the same format resource key as FormatDateLocal, so the grid column and the
                // text formatter render dates with one pattern.
                column.WithCaption(ResourceStrings.GetString2(394200))
                    .WithWidth(120)
                    .WithDisplayFormat(ResourceStrings.GetString2(146199));
            }

            internal string FormatDateLocal(DateTime? value)
            {
                if (!value.HasValue)
                {
                    return null;
                }
                // A null input returns null rather than an empty string. ToLocalTime treats a
                // DateTime of Unspecified kind as UTC and leaves a Local one unchanged before the
                // resource format is applied.
                return value.GetValueOrDefault().ToLocalTime().ToString(ResourceStrings.GetString2(146199));
            }

            internal void SetFusionTextAlign(GridColumnBuilder2<OrderPracticeFusionDTO, string> column)
            {
                // Sets the caption only; width and format stay at whatever the builder supplies by
                // default.
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFusionTextClear(GridColumnBuilder2<OrderPracticeFusionDTO, string> column)
            {
                // Caption-only setup, like SetFusionTextAlign, but with a different resource key.
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void SetFusionDateReset(GridColumnBuilder2<OrderPracticeFusionDTO, DateTime?> column)
            {
                // Unlike SetFusionDateFormat, this column is narrower (80 rather than 120) and
                // takes its display format from a different resource key.
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithWidth(80)
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void SetFusionTextHeader(GridColumnBuilder2<OrderPracticeFusionDTO, string> column)
            {
                // Caption-only column setup.
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void SetFusionTextFooter(GridColumnBuilder2<OrderPracticeFusionDTO, string> column)
            {
                // Caption-only column setup.
                column.WithCaption(ResourceStrings.GetString2(18281));
            }

            internal void SetFusionStatusWidth(GridColumnBuilder2<OrderPracticeFusionDTO, OrderStatus> column)
            {
                // Sets width 120 together with DisplayedCells auto-size mode, so sizing can follow
                // the visible cell contents.
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithWidth(120)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string StatusToString(OrderStatus status)
            {
                // Produces the status text through the ValueToString extension with its flag set
                // to true.
                return status.ValueToString(true);
            }

            internal void SetFusionTextAutoSize(GridColumnBuilder2<OrderPracticeFusionDTO, string> column)
            {
                // Same width and auto-size settings as SetFusionStatusWidth, applied to a string
                // column with another caption key.
                column.WithCaption(ResourceStrings.GetString2(393365))
                    .WithWidth(120)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal bool IsKnownStatus(OrderStatus status)
            {
                // Rejects only the two sentinel members All and None. Every other value passes,
                // including a number cast to OrderStatus that names no member.
                return status != OrderStatus.All && status != OrderStatus.None;
            }

            internal void SortLabOrders(IDtoQuery2<TestItem> query)
            {
                // Sorts descending by the first configured column, then breaks ties descending by
                // the second. Both configurator delegates are built from Instance on the first
                // call and cached for reuse.
                query.SortBy(LabOrderSortSetup ?? (LabOrderSortSetup = Instance.ApplyEntryFilter), ColumnSortOrder.Descending)
                    .ThenSortBy(LabOrderSortReset ?? (LabOrderSortReset = Instance.OrderEntries), ColumnSortOrder.Descending);
            }
        }
    }
}
