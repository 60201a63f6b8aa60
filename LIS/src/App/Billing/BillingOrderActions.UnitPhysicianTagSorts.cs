/*
 * Lazily creates and caches the delegates that set up grid columns and descending sort orders for
 * unit, physician and tag lookups, plus small helpers for billing orders. Each static field is
 * null until its owning method first runs. The `??` assignment then stores a delegate bound to
 * Instance, and later calls reuse it. Physician queries sort descending by one column set and then
 * by a second set with the same four columns. The order helpers read an order's Id and build an
 * HL7 billing export log entry for it.
 */
using System;
using DevExpress.Data;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {

    internal partial class BillingOrderActions : GridEditForm {

        private sealed partial class DelegateCache {
            /// <summary>
            /// Filled on first use by the `??` assignments below. Method-group conversion would
            /// otherwise create a new delegate on every grid setup.
            /// </summary>
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitCodeSortHandler;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitGlassStringSetterD;
            public static Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianGlassResetterA;
            public static Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianGlassResetterB;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianGlassStringSetterA;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianGlassStringSetterB;
            public static Action<GridColumnConfigurator<TagDTO>> TagResetterA;
            public static Action<GridColumnConfigurator<TagDTO>> TagOrderHandler;

            /// <summary>
            /// Adds the Code column and then the Name column in that order. Each handler supplies
            /// only a caption; the other options are passed as null.
            /// </summary>
            internal void ApplyUnitSorting(GridBinder<UnitDTO, UnitGlassDTO> binder) {
                binder
                    .AddColumn(unit => unit.Code, UnitCodeSortHandler ?? (UnitCodeSortHandler = Instance.ApplyUnitCodeCriteria), null, null, null)
                    .AddColumn(unit => unit.Name, UnitGlassStringSetterD ?? (UnitGlassStringSetterD = Instance.ApplyUnitNameCriteria), null, null, null);
            }

            /// <summary>
            /// The caption text comes from the resource table by numeric key rather than from a
            /// literal.
            /// </summary>
            internal void ApplyUnitCodeCriteria(GridColumnBuilder2<UnitGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyUnitNameCriteria(GridColumnBuilder2<UnitGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Both sort levels are descending. The second level only breaks ties left by the
            /// first. Its columns match the first level's, and its status column is configured
            /// through a separate cached delegate.
            /// </summary>
            internal void ApplyPhysicianGridSorting(IDtoQuery<PhysicianDTO, PhysicianGlassDTO> query) {
                query
                    .OrderBy(PhysicianGlassResetterA ?? (PhysicianGlassResetterA = Instance.ApplyPhysicianSearchFilters), ColumnSortOrder.Descending)
                    .ThenOrderBy(PhysicianGlassResetterB ?? (PhysicianGlassResetterB = Instance.SortPhysiciansByIdentity), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Only the StatusFormatted column gets a customizer. NPI, LastName and FirstName are
            /// added with every optional argument null or false and Priority2.None.
            /// </summary>
            internal void ApplyPhysicianSearchFilters(GridColumnConfigurator<PhysicianGlassDTO> columns) {
                columns
                    .AddEditableColumn(physician => physician.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(physician => physician.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(physician => physician.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(physician => physician.StatusFormatted, PhysicianGlassStringSetterA ?? (PhysicianGlassStringSetterA = Instance.SortPhysicianStatusFormatted), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the status caption and then sizes the column to its content. Its body matches
            /// SortPhysicianStatusDescending, but it is cached in its own field.
            /// </summary>
            internal void SortPhysicianStatusFormatted(GridColumnBuilder2<PhysicianGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            internal void SortPhysiciansByIdentity(GridColumnConfigurator<PhysicianGlassDTO> columns) {
                columns
                    .AddEditableColumn(physician => physician.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(physician => physician.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(physician => physician.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(physician => physician.StatusFormatted, PhysicianGlassStringSetterB ?? (PhysicianGlassStringSetterB = Instance.SortPhysicianStatusDescending), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Used for the second sort level's status column. Its body is the same as
            /// SortPhysicianStatusFormatted.
            /// </summary>
            internal void SortPhysicianStatusDescending(GridColumnBuilder2<PhysicianGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds only the identity columns without customizers. Unlike the sort sets, no
            /// StatusFormatted column appears here.
            /// </summary>
            internal void ApplyPhysicianNameFilter(GridBinder<PhysicianDTO, PhysicianGlassDTO> binder) {
                binder
                    .AddColumn(physician => physician.NPI, null, null, null, null)
                    .AddColumn(physician => physician.LastName, null, null, null, null)
                    .AddColumn(physician => physician.FirstName, null, null, null, null);
            }

            /// <summary>
            /// Builds a new log entry marked active, typed as a billing export and linked to the
            /// order by its Id. All other properties keep their defaults.
            /// </summary>
            internal HL7ExportLogDTO CreateHl7ExportLog(BillingOrderSearchDTO order) {
                return new HL7ExportLogDTO {
                    Active = true,
                    ExportType = HL7ExportType.Billing,
                    OrderId = order.Id
                };
            }

            /// <summary>
            /// Returns the order's Id unchanged, exactly as GetOrderIdentifier and
            /// GetOrderRecordId2 do.
            /// </summary>
            internal int GetOrderId3(BillingOrderSearchDTO order) {
                return order.Id;
            }

            internal int GetOrderIdentifier(BillingOrderSearchDTO order) {
                return order.Id;
            }

            internal int GetOrderRecordId2(BillingOrderSearchDTO order) {
                return order.Id;
            }

            /// <summary>
            /// Tags sort descending at both levels. The second level is applied only after the
            /// first and orders rows that tie on the first. Both delegates are cached the same way
            /// as the physician sort delegates.
            /// </summary>
            internal void ApplyTagSorting(IDtoQuery2<TagDTO> query) {
                query
                    .SortBy(TagResetterA ?? (TagResetterA = Instance.ApplyTagSortChain), ColumnSortOrder.Descending)
                    .ThenSortBy(TagOrderHandler ?? (TagOrderHandler = Instance.ThenOrderTagsByName), ColumnSortOrder.Descending);
            }
        }
    }
}
