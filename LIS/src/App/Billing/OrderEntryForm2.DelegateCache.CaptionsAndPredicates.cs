/*
 * Supplies callbacks for the order entry form's grids and row queries: caption setters, employee
 * column sets, order status predicates and value selectors. The static Action fields cache
 * delegates built from the shared Instance; each is filled by a `??` assignment on first use and
 * reused after that. Caption setters look up text by numeric key through
 * ResourceStrings.GetString2. The column methods chain those setters into configurators and
 * binders, and ApplyEmployeeSort feeds both column sets into a descending sort. The remaining
 * methods are plain tests or projections over OrderViewDTO and related rows.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using LIS.Express.ViewModels.Employees;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Zebra.Thermal;

namespace App.Billing
{
    internal partial class OrderEntryForm2
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Column-set delegates for ApplyEmployeeSort's OrderBy and ThenOrderBy; they stay null
            /// until that method first runs.
            /// </summary>
            public static global::System.Action<GridColumnConfigurator<EmployeeGlassDTO>> EmployeeClearer3;
            public static global::System.Action<GridColumnConfigurator<EmployeeGlassDTO>> EmployeeClearer4;
            /// <summary>
            /// Setters 9 to 16 each cache one caption method, assigned on the first call of the
            /// column method that names it, so later calls pass the same delegate object.
            /// </summary>
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeStringSetter9;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeStringSetter10;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeStringSetter11;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeStringSetter12;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeStringSetter13;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeStringSetter14;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeStringSetter15;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeStringSetter16;
            #region Column captions

            /// <summary>
            /// Sets the caption from resource key 151852; SetLastNameCaption2 to 4 use the same key
            /// but are separate methods with separate cached delegates.
            /// </summary>
            internal void SetLastNameCaption(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            /// <summary>
            /// Uses key 151808, the same key as every other FirstName caption method here.
            /// </summary>
            internal void SetFirstNameCaption(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void SetLastNameCaption2(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameCaption2(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// FitToBestWidth is chained on the builder that WithCaption returns, so only the
            /// status columns are sized to their content.
            /// </summary>
            internal void SetStatusCaption(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            internal void SetLastNameCaption3(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameCaption3(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void SetStatusCaption2(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            internal void SetLastNameCaption4(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameCaption4(GridColumnBuilder2<EmployeeGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            #endregion

            #region Employee columns

            /// <summary>
            /// Sorts descending first by the columns from AddEmployeeColumns, then descending by
            /// those from AddEmployeeColumns2. On the first call each `??` creates a delegate bound
            /// to Instance and stores it; later calls reuse the stored one.
            /// </summary>
            internal void ApplyEmployeeSort(IDtoQuery<EmployeeDto, EmployeeGlassDTO> query)
            {
                query.OrderBy(EmployeeClearer3 ?? (EmployeeClearer3 = Instance.AddEmployeeColumns), ColumnSortOrder.Descending)
                     .ThenOrderBy(EmployeeClearer4 ?? (EmployeeClearer4 = Instance.AddEmployeeColumns2), ColumnSortOrder.Descending);
            }

            internal void AddEmployeeColumns(GridColumnConfigurator<EmployeeGlassDTO> configurator)
            {
                // Adds three editable string columns in the order LastName, FirstName,
                // StatusFormatted, each passing null, false or Priority2.None for the optional
                // arguments.
                configurator
                    .AddEditableColumn<string>(x => x.LastName,
                        EmployeeStringSetter9 ?? (EmployeeStringSetter9 = Instance.SetLastNameCaption2),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName,
                        EmployeeStringSetter10 ?? (EmployeeStringSetter10 = Instance.SetFirstNameCaption2),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        EmployeeStringSetter11 ?? (EmployeeStringSetter11 = Instance.SetStatusCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AddEmployeeColumns2(GridColumnConfigurator<EmployeeGlassDTO> configurator)
            {
                // Adds the same three columns as AddEmployeeColumns but caches its own setters 12
                // to 14, so the ThenOrderBy argument is a separate delegate.
                configurator
                    .AddEditableColumn<string>(x => x.LastName,
                        EmployeeStringSetter12 ?? (EmployeeStringSetter12 = Instance.SetLastNameCaption3),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName,
                        EmployeeStringSetter13 ?? (EmployeeStringSetter13 = Instance.SetFirstNameCaption3),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        EmployeeStringSetter14 ?? (EmployeeStringSetter14 = Instance.SetStatusCaption2),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AddEmployeeBindings(GridBinder<EmployeeDto, EmployeeGlassDTO> binder)
            {
                // Binds only LastName and FirstName; unlike the two configurator sets, there is no
                // status column.
                binder
                    .AddColumn<string>(x => x.LastName,
                        EmployeeStringSetter15 ?? (EmployeeStringSetter15 = Instance.SetLastNameCaption4),
                        null, null, null)
                    .AddColumn<string>(x => x.FirstName,
                        EmployeeStringSetter16 ?? (EmployeeStringSetter16 = Instance.SetFirstNameCaption4),
                        null, null, null);
            }

            #endregion

            #region Order filters

            /// <summary>
            /// Tests the requisition job status, not the billing status.
            /// </summary>
            internal bool IsJobStatusNone(OrderViewDTO entry)
            {
                return entry.OrderStatusJob == OrderRequisitionStatus.None;
            }

            /// <summary>
            /// True for every billing status except Completed.
            /// </summary>
            internal bool IsNotCompleted(OrderViewDTO entry)
            {
                return entry.OrderBillingStatus != BillingStatus.Completed;
            }

            /// <summary>
            /// True for Pending, FirstBilling or PathologistFeeBilling. MedicareBilling is left out
            /// here and tested by IsMedicareBilling instead.
            /// </summary>
            internal bool IsBillable(OrderViewDTO entry)
            {
                return entry.OrderBillingStatus == BillingStatus.Pending
                    || entry.OrderBillingStatus == BillingStatus.FirstBilling
                    || entry.OrderBillingStatus == BillingStatus.PathologistFeeBilling;
            }

            internal bool IsMedicareBilling(OrderViewDTO entry)
            {
                return entry.OrderBillingStatus == BillingStatus.MedicareBilling;
            }

            /// <summary>
            /// Same test as IsMedicareBilling, kept as a separate method.
            /// </summary>
            internal bool IsMedicareBilling2(OrderViewDTO entry)
            {
                return entry.OrderBillingStatus == BillingStatus.MedicareBilling;
            }

            /// <summary>
            /// Reads the order's Status rather than OrderBillingStatus; true when it is Completed
            /// or Reported.
            /// </summary>
            internal bool IsOrderFinished(OrderViewDTO entry)
            {
                return entry.Status == OrderStatus.Completed
                    || entry.Status == OrderStatus.Reported;
            }

            internal bool IsMedicareCompleted(OrderViewDTO entry)
            {
                return entry.OrderBillingStatus == BillingStatus.MedicareCompleted;
            }

            internal bool IsPending(OrderViewDTO entry)
            {
                return entry.OrderBillingStatus == BillingStatus.Pending;
            }

            #endregion

            #region Row selectors

            /// <summary>
            /// Rows from a DevExpress async source can be NotLoadedObject placeholders while still
            /// loading, and this returns false for them. A null entry is not a NotLoadedObject, so
            /// it returns true.
            /// </summary>
            internal bool IsLoaded(object entry)
            {
                return !(entry is NotLoadedObject);
            }

            internal OrderViewDTO ToOrderView(object entry)
            {
                // The direct cast throws InvalidCastException for any other non-null type. A null
                // entry passes the cast and yields null through `?.`.
                var proxy = (ReadonlyThreadSafeProxyForObjectFromAnotherThread)entry;
                // The `as` gives null when OriginalRow is not an OrderViewDTO.
                return proxy?.OriginalRow as OrderViewDTO;
            }

            /// <summary>
            /// Suits filtering out the null that ToOrderView can return.
            /// </summary>
            internal bool IsNotNull(OrderViewDTO entry)
            {
                return entry != null;
            }

            internal bool IsNotFlag(string value)
            {
                // Compares against the string that EnumHelper.ValueToString builds for
                // ResultFlagNumeric.Normal with the true flag; the string is rebuilt on every
                // call. Any other text, including null, returns true.
                return value != EnumHelper.ValueToString<ResultFlagNumeric>(ResultFlagNumeric.Normal, true);
            }

            internal BillingStatus SelectBillingStatus(BillingStatus status)
            {
                // Identity selector that returns the status unchanged.
                return status;
            }

            /// <summary>
            /// Throws NullReferenceException when the instrument is null.
            /// </summary>
            internal string SelectInstrumentName(InstrumentDTO instrument)
            {
                return instrument.Name;
            }

            /// <summary>
            /// SelectId, SelectOrderIdFromView and SelectOrderId all return the same Id.
            /// </summary>
            internal int SelectId(OrderViewDTO entry)
            {
                return entry.Id;
            }

            /// <summary>
            /// Returns the label's Category string as stored, without any lookup.
            /// </summary>
            internal string SelectLabelCategory(ZebraLabel<ZebraOrderDataFieldSet> label)
            {
                return label.Category;
            }

            internal int SelectOrderIdFromView(OrderViewDTO entry)
            {
                return entry.Id;
            }

            internal int SelectOrderId(OrderViewDTO entry)
            {
                return entry.Id;
            }

            #endregion
        }
    }
}
