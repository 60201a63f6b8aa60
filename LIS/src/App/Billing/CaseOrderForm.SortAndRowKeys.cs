/*
 * Supplies the delegate bodies the form's grids use: column setups for physician lists, key and
 * status selectors for order rows, and helpers for rows that come from DevExpress's asynchronous
 * data source. The editable physician setup adds the NPI, last-name and first-name columns, then
 * an active-state column whose builder delegate is created once and cached. Every order selector
 * except the patient one returns the order's Id. FilterClosure carries the form, an order query
 * and a grid filter callback as public fields.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;

namespace App.Billing
{
    internal partial class CaseOrderForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            internal void ApplyPhysicianSort(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                var columns = configurator
                    .AddEditableColumn<string>(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);

                // The delegate is built on the first call only, so every later configuration
                // passes the same cached instance.
                if (CachedSortAction == null)
                {
                    CachedSortAction = Instance.InvokeSort;
                }

                // This column runs the cached builder, which sets its caption and width, unlike
                // the three plain columns above.
                columns.AddEditableColumn<string>(x => x.ActiveDisplay, CachedSortAction, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Despite its name, this sorts nothing: it sets a caption from the resource table and
            /// sizes the column to its content.
            /// </summary>
            internal void InvokeSort(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Read-only variant of the same three identity columns, without the active-state
            /// column.
            /// </summary>
            internal void ApplyDefaultSort(GridConfigurator<PhysicianDTO> configurator)
            {
                configurator
                    .AddColumn<string>(x => x.NPI, null, null, null, null)
                    .AddColumn<string>(x => x.LastName, null, null, null, null)
                    .AddColumn<string>(x => x.FirstName, null, null, null, null);
            }

            internal int GetRecordId(OrderPracticeFusionDTO order)
            {
                return order.Id;
            }

            internal int GetDisplayId(OrderPracticeFusionDTO order)
            {
                return order.Id;
            }

            internal int GetPatientId(OrderPracticeFusionDTO order)
            {
                return order.PatientId;
            }

            internal int GetLisRowId(OrderPracticeFusionDTO order)
            {
                return order.Id;
            }

            internal int GetOrderId(OrderPracticeFusionDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// True only for Pending orders, so any other status yields false.
            /// </summary>
            internal bool MatchesFirstStatus(OrderPracticeFusionDTO order)
            {
                return order.Status == OrderStatus.Pending;
            }

            /// <summary>
            /// Rows the async source has not fetched yet arrive as NotLoadedObject placeholders; a
            /// null row also counts as loaded here.
            /// </summary>
            internal bool IsLoaded(object row)
            {
                return !(row is NotLoadedObject);
            }

            internal OrderPracticeFusionDTO UnwrapOriginalRow(object row)
            {
                // A non-null row of any other type throws InvalidCastException here, while a null
                // row passes the cast.
                var proxy = (ReadonlyThreadSafeProxyForObjectFromAnotherThread)row;
                // Yields null when the row is null or when the wrapped row is not an
                // OrderPracticeFusionDTO.
                return proxy?.OriginalRow as OrderPracticeFusionDTO;
            }
        }

        private sealed partial class FilterClosure
        {
            public CaseOrderForm Owner;
            public IQueryable<Order> orders;
            public Action<EntityGrid<Order, OrderPracticeFusionDTO>> ApplyFilter;
        }
    }
}
