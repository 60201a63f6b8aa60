/*
 * Provides the delegates that ClientGlassSorter's grid setup uses to build employee name columns,
 * to sort and lay out additional fee queries, and to read values from requisition, instrument and
 * label objects. Builder methods here pass further methods on to the grid API through handler
 * fields. Each field is filled from Instance on first use and reused afterwards, so repeated setup
 * does not allocate new delegates. Both fee sort setups sort descending by two column sets, and
 * each set is Code, Name and a captioned ActiveDisplay column. Row helpers skip placeholder rows
 * and unwrap thread-safe proxies to reach the RequisitionViewDTO.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using DevExpress.Data.Async.Helpers;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using LIS.Express.ViewModels.Employees;
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Zebra.Thermal;

    internal partial class ClientGlassSorter : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds the LastName column first and the FirstName column second. The grid shows them
            /// in this order.
            /// </summary>
            internal void ApplyEmployeeNameSort(GridBinder<EmployeeDto, EmployeeGlassDTO> binder)
            {
                // The `??` assignment creates each column delegate only when its field is still
                // null, then keeps it for later calls.
                binder
                    .AddColumn<string>(x => x.LastName, EmployeeLastNameHandler ?? (EmployeeLastNameHandler = Instance.ApplyEmployeeLastNameSort), null, null, null)
                    .AddColumn<string>(x => x.FirstName, EmployeeFirstNameHandler ?? (EmployeeFirstNameHandler = Instance.ApplyEmployeeFirstNameSort), null, null, null);
            }

            /// <summary>
            /// Both name columns differ from the default only in their caption, which comes from a
            /// numbered resource lookup.
            /// </summary>
            internal void ApplyEmployeeLastNameSort(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyEmployeeFirstNameSort(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Throws NullReferenceException on a null requisition. Any status other than Pending
            /// gives false.
            /// </summary>
            internal bool IsPendingRequisition(RequisitionViewDTO requisition)
            {
                return requisition.RequisitionStatusJob == OrderRequisitionStatus.Pending;
            }

            /// <summary>
            /// DevExpress async sources hand out NotLoadedObject placeholders for rows that are not
            /// yet fetched. A null row is not such a placeholder, so it counts as loaded.
            /// </summary>
            internal bool IsRowLoaded(object row)
            {
                return !(row is NotLoadedObject);
            }

            /// <summary>
            /// Works only with rows wrapped in the async proxy type.
            /// </summary>
            internal RequisitionViewDTO UnwrapRequisitionRow(object row)
            {
                // The explicit cast throws InvalidCastException for any other non-null object. A
                // null row passes the cast, and the method then returns null.
                var proxy = (ReadonlyThreadSafeProxyForObjectFromAnotherThread)row;
                // The `as` cast turns any original row that is not a RequisitionViewDTO into null,
                // so callers must handle null.
                return (proxy == null ? null : proxy.OriginalRow) as RequisitionViewDTO;
            }

            internal string GetInstrumentName(InstrumentDTO instrument)
            {
                return instrument.Name;
            }

            internal int GetRequisitionId(RequisitionViewDTO requisition)
            {
                return requisition.Id;
            }

            internal string GetLabelCategory(ZebraLabel<ZebraOrderDataFieldSet> label)
            {
                return label.Category;
            }

            /// <summary>
            /// Like the other Id selectors here, it returns the requisition's Id unchanged and
            /// throws on a null requisition.
            /// </summary>
            internal int GetRequisitionRowId(RequisitionViewDTO requisition)
            {
                return requisition.Id;
            }

            internal int GetRequisitionSortId(RequisitionViewDTO requisition)
            {
                return requisition.Id;
            }

            /// <summary>
            /// The primary sort and the tie-break sort both run descending. Each one receives a
            /// configurator that defines the columns used for that level.
            /// </summary>
            internal void ApplyAdditionalFeeCodeSort(IDtoQuery2<AditionalFeeDTO> query)
            {
                query
                    .SortBy(AdditionalFeeCodeGroupHandler ?? (AdditionalFeeCodeGroupHandler = Instance.BuildAdditionalFeeCodeFilter), ColumnSortOrder.Descending)
                    .ThenSortBy(AdditionalFeeNameGroupHandler ?? (AdditionalFeeNameGroupHandler = Instance.BuildAdditionalFeeNameFilter), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Code and Name keep default settings, with every optional argument null or false and
            /// priority None. Only ActiveDisplay gets a customizing delegate.
            /// </summary>
            internal void BuildAdditionalFeeCodeFilter(GridColumnConfigurator<AditionalFeeDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, AdditionalFeeDisplayHandler ?? (AdditionalFeeDisplayHandler = Instance.ApplyAdditionalFeeDisplaySort), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Sets the caption of the ActiveDisplay column. The caption is the same resource entry
            /// used by the other fee column sets.
            /// </summary>
            internal void ApplyAdditionalFeeDisplaySort(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The tie-break column set of ApplyAdditionalFeeCodeSort. It has the same columns as
            /// the primary set but keeps its own handler field for ActiveDisplay.
            /// </summary>
            internal void BuildAdditionalFeeNameFilter(GridColumnConfigurator<AditionalFeeDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, AdditionalFeeNameDisplayHandler ?? (AdditionalFeeNameDisplayHandler = Instance.ApplyAdditionalFeeNameSort), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void ApplyAdditionalFeeNameSort(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal int GetRequisitionGroupId(RequisitionViewDTO requisition)
            {
                return requisition.Id;
            }

            /// <summary>
            /// Matches ApplyAdditionalFeeCodeSort in shape, but fills a separate group of handler
            /// fields.
            /// </summary>
            internal void ApplyAdditionalFeeGroupSort(IDtoQuery2<AditionalFeeDTO> query)
            {
                query
                    .SortBy(AdditionalFeeGroupCodeHandler ?? (AdditionalFeeGroupCodeHandler = Instance.BuildAdditionalFeeGroupFilter), ColumnSortOrder.Descending)
                    .ThenSortBy(AdditionalFeeGroupNameHandler ?? (AdditionalFeeGroupNameHandler = Instance.ConfigureAdditionalFeeColumns), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// The primary column set of ApplyAdditionalFeeGroupSort. ConfigureAdditionalFeeColumns
            /// also reuses it for the tie-break level.
            /// </summary>
            internal void BuildAdditionalFeeGroupFilter(GridColumnConfigurator<AditionalFeeDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, AdditionalFeeCodeDisplayHandler ?? (AdditionalFeeCodeDisplayHandler = Instance.ApplyAdditionalFeeGroupDisplaySort), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Gives ActiveDisplay the same caption resource as the other two fee column sets.
            /// </summary>
            internal void ApplyAdditionalFeeGroupDisplaySort(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// A static cache for ConfigureAdditionalFeeColumns, filled in
            /// ApplyAdditionalFeeGroupSort. Because it is static, every instance shares one
            /// delegate.
            /// </summary>
            public static global::System.Action<GridColumnConfigurator<AditionalFeeDTO>> AdditionalFeeGroupNameHandler;
            /// <summary>
            /// A static field with nothing assigned to it in this code, so it keeps its default
            /// null value unless it is set elsewhere.
            /// </summary>
            public static global::System.Action<GridColumnConfigurator<EmployeeGlassDTO>> ClearEmployee;

            // Tie-break columns of ApplyAdditionalFeeGroupSort: the group filter's columns.
            internal void ConfigureAdditionalFeeColumns(GridColumnConfigurator<AditionalFeeDTO> columns) => BuildAdditionalFeeGroupFilter(columns);
        }
    }
}
