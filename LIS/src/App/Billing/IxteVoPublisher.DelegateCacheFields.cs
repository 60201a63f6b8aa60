/*
 * Decides from per-client publisher settings whether an order qualifies for publishing, and holds
 * a nested cache of delegates used to build grid columns, sorts and row conversions for the
 * publisher form. The cache keeps one static field per delegate plus a single shared instance. A
 * method that needs a delegate reads its field and, if the field is still null, creates the
 * delegate from an instance method and stores it, so later calls reuse it. Client grid sorting
 * chains two column-builder delegates; each adds Code, Name and ActiveDisplay columns and attaches
 * a caption-setting delegate that is cached the same way.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.ExpressBasicForm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        /// <summary>
        /// Returns true only when three things hold: the order's client has an entry in
        /// publisherSettings, that entry has UseOnlyFinalResults set, and the order's status is
        /// anything other than CompleteResults.
        /// </summary>
        private bool IsPublishableOrder(OrderIxtevoViewDTO order)
        {
            IxtevoPublisherSettingDTO setting;
            // The lookup is keyed by the order's ClientId. A client with no entry skips the block
            // and falls through to false.
            if (publisherSettings.TryGetValue(order.ClientId, out setting))
            {
                // When the flag is off, the status is never examined and the result is false.
                if (setting.UseOnlyFinalResults)
                {
                    // For example, with the flag on, an order in status CompleteResults gives
                    // false, and an order in any other OrderStatus value gives true.
                    return order.Status != OrderStatus.CompleteResults;
                }
            }
            // Reached when there is no setting for the client or the setting's flag is off.
            return false;
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Every static delegate field starts null. Where a method in this class reads one, it
            /// uses the pattern `field ?? (field = Instance.Method)`. The delegate is therefore
            /// created and stored on the first read, and later reads return that same stored
            /// delegate instead of allocating a new one per call.
            /// </summary>
            public static Func<object, bool> IsLoadedPredicate;
            public static Func<object, OrderIxtevoViewDTO> ToIxtevoRowSelector;
            public static Action<GridColumnBuilder2<ClientSummary, string>> SetActiveDisplayCodeAction;
            public static Action<GridColumnConfigurator<ClientSummary>> CodeNameSortBuilder;
            public static Action<GridColumnBuilder2<ClientSummary, string>> SetActiveDisplayNameAction;
            public static Action<GridColumnConfigurator<ClientSummary>> CodeOrNameFilterBuilder;
            public static Action<IDtoQuery2<ClientSummary>> CodeSortAction;
            public static Action<GridConfigurator<ClientSummary>> NameSortAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordCode;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordName;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordDescription;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> SetRecordDate;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordNote;
            public static Action<GridColumnConfigurator<PatientModel2>> ClearRecordSelection;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordAddress;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordPhone;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordEmail;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> SetRecordBirthDate;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordTitle;
            public static Action<GridColumnConfigurator<PatientModel2>> ResetRecordFields;
            public static Action<IDtoQuery<PatientDTO, PatientModel2>> SetPatientRecordFilter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientCodeText;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientNameText;
            public static Action<GridBinder<PatientDTO, PatientModel2>> PatientNameSorter;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> CachedNpiNameSortAction;
            public static Action<GridColumnConfigurator<PhysicianDTO>> CachedNpiSortAction;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> CachedActiveDisplaySortAction;
            public static Action<GridColumnConfigurator<PhysicianDTO>> CachedNpiThenNameSortAction;
            public static Action<IDtoQuery2<PhysicianDTO>> PhysicianCodeSorter;
            public static Action<GridConfigurator<PhysicianDTO>> PhysicianNameSorter;
            public static Action<GridColumnBuilder2<TestItem, string>> CachedCodeDisplaySortAction;
            public static Action<GridColumnConfigurator<TestItem>> CachedCodeSortAction;
            public static Action<GridColumnBuilder2<TestItem, string>> SetPhysicianLicenseText;
            public static Action<GridColumnConfigurator<TestItem>> CachedNameSortAction;
            public static Action<IDtoQuery2<TestItem>> PhysicianLicenseSorter;
            public static Action<GridConfigurator<TestItem>> PhysicianSpecialtySorter;
            public static Action<GridColumnBuilder2<UnitDTO, string>> SetUnitCodeText;
            public static Action<GridColumnConfigurator<UnitDTO>> ResetUnitCode;
            public static Action<GridColumnBuilder2<UnitDTO, string>> SetUnitNameText;
            public static Action<GridColumnConfigurator<UnitDTO>> ResetUnitName;
            public static Action<IDtoQuery2<UnitDTO>> UnitCodeSorter;
            public static Action<GridColumnBuilder2<UnitDTO, string>> SetUnitAddressText;
            public static Action<GridColumnBuilder2<UnitDTO, string>> SetUnitPhoneText;
            public static Action<GridConfigurator<UnitDTO>> UnitNameSorter;
            public static Func<IQueryable<vwOrderIxtevo>, IQueryable<vwOrderIxtevo>> IxtevoOrderQueryFilter;
            public static Converter<object, string> OrderStatusToText;
            public static Func<CheckedComboBoxEdit, IEnumerable<string>> CheckedStatusesToNames;
            public static Converter<object, OrderStatus> ParseOrderStatus;
            public static Func<CheckedComboBoxEdit, IEnumerable<OrderStatus>> CheckedStatusesToEnums;
            public static Func<RelationSelector, IEnumerable<int>> PatientIdsOf;
            public static Func<LookupPanel, IEnumerable<int>> PhysicianIdsOf;
            public static Func<LookupPanel, IEnumerable<int>> UnitIdsOf;
            public static Func<DateTimeSelector, DateTime> OrderDateOf;
            public static Func<DateTimeSelector, DateTime> ReceivedDateOf;
            public static Func<DateTimeSelector, DateTime> CompletedDateOf;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, string>> SetIxtevoCodeText;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, DateTime?>> SetIxtevoDateValue;
            public static Func<DateTime?, string> NullableDateToText;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, string>> SetIxtevoNameText;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, string>> SetIxtevoNoteText;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, DateTime?>> SetIxtevoOrderDate;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, string>> SetIxtevoStatusText;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, string>> SetIxtevoReportText;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, OrderStatus>> SetIxtevoStatus;
            public static Func<OrderStatus, string> StatusToText;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, string>> SetIxtevoLabelText;
            public static Action<GridColumnBuilder2<OrderIxtevoViewDTO, int>> SetIxtevoCount;
            public static Func<OrderStatus, bool> IsFinalStatus;
            public static Func<OrderIxtevoViewDTO, int> IxtevoRowIdOf;
            public static Func<OrderIxtevoViewDTO, int> IxtevoRowClientIdOf;
            public static Func<OrderIxtevoViewDTO, int> IxtevoRowUnitIdOf;
            public static Func<OrderIxtevoViewDTO, int> IxtevoRowPatientIdOf;

            /// <summary>
            /// Single shared instance that the cached delegates are created from. Every lazy
            /// assignment in this class binds its delegate to this object.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Returns false only for rows of type NotLoadedObject, the DevExpress async
            /// placeholder for a row whose data is not available yet. Any other value counts as
            /// loaded, including null, because `is` tests false for null.
            /// </summary>
            internal bool IsLoadedRow(object row)
            {
                return !(row is NotLoadedObject);
            }

            internal OrderIxtevoViewDTO ToIxtevoRow(object row)
            {
                // Direct cast: a null row passes through and yields null via `?.`, but a non-null
                // row of any other type throws InvalidCastException.
                ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy = (ReadonlyThreadSafeProxyForObjectFromAnotherThread)row;
                // If the proxied OriginalRow is not an OrderIxtevoViewDTO, `as` yields null
                // instead of throwing, so callers must handle a null result.
                return proxy?.OriginalRow as OrderIxtevoViewDTO;
            }

            /// <summary>
            /// Sorts clients in descending order first by the column set from BuildCodeNameSort,
            /// then in descending order by the set from BuildCodeOrNameFilter. Both builder
            /// delegates are created on the first call and stored in their static fields.
            /// </summary>
            internal void ApplyCodeNameSort(IDtoQuery2<ClientSummary> query)
            {
                query.SortBy(CodeNameSortBuilder ?? (CodeNameSortBuilder = Instance.BuildCodeNameSort), ColumnSortOrder.Descending)
                     .ThenSortBy(CodeOrNameFilterBuilder ?? (CodeOrNameFilterBuilder = Instance.BuildCodeOrNameFilter), ColumnSortOrder.Descending);
            }

            internal void BuildCodeNameSort(GridColumnConfigurator<ClientSummary> columns)
            {
                // Adds Code, Name and ActiveDisplay as editable columns in that order, leaving
                // every optional argument null, false or Priority2.None. Only ActiveDisplay gets a
                // configuration delegate, and that delegate only sets its caption.
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.ActiveDisplay, SetActiveDisplayCodeAction ?? (SetActiveDisplayCodeAction = Instance.ApplyActiveDisplayNameFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the caption, from resource string 13842. AddActiveDisplayCriteria sets the
            /// same caption, so ActiveDisplay is labelled identically in both column sets used by
            /// ApplyCodeNameSort.
            /// </summary>
            internal void ApplyActiveDisplayNameFilter(GridColumnBuilder2<ClientSummary, string> column)
            {
                // GetString2 is called each time the delegate runs, so the caption text is read
                // from resources at that point rather than being cached here.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void BuildCodeOrNameFilter(GridColumnConfigurator<ClientSummary> columns)
            {
                // Builds the same three columns as BuildCodeNameSort. Its caption delegate,
                // however, is cached in SetActiveDisplayNameAction, which is a field separate from
                // the SetActiveDisplayCodeAction field used there.
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.ActiveDisplay, SetActiveDisplayNameAction ?? (SetActiveDisplayNameAction = Instance.AddActiveDisplayCriteria), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Identical to ApplyActiveDisplayNameFilter: it sets only the caption, from resource
            /// string 13842. It is reached through a different cached field.
            /// </summary>
            internal void AddActiveDisplayCriteria(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds only Code and Name, through AddColumn rather than AddEditableColumn. Unlike the
            /// two builders above, it adds no ActiveDisplay column and attaches no caption
            /// delegate.
            /// </summary>
            internal void BuildCodeNameCriteria(GridConfigurator<ClientSummary> grid)
            {
                grid.AddColumn<string>(c => c.Code, null, null, null, null)
                    .AddColumn<string>(c => c.Name, null, null, null, null);
            }
        }
    }
}
