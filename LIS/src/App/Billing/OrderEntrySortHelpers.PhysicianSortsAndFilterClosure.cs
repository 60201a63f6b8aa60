/*
 * Sets up DevExpress grid columns for physician rows and pulls standing-order rows out of
 * asynchronous grid proxies. ApplyPhysicianSorting adds editable NPI, last-name, first-name and
 * active-display columns, and BuildPhysicianNameFilter adds the first three as plain columns. The
 * two row helpers handle placeholder and proxy rows, and FilterClosure carries the state for a
 * standing-order grid callback.
 */
using System;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers : GridForm
    {
        private sealed partial class SortDelegates
        {
            /// <summary>
            /// Filled on first use of ApplyPhysicianSorting and reused afterwards, so the delegate
            /// is built once.
            /// </summary>
            private static Action<GridColumnBuilder2<PhysicianDTO, string>> ActiveDisplaySetter;
            internal void ApplyPhysicianSorting(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(p => p.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay, ActiveDisplaySetter ?? (ActiveDisplaySetter = Instance.ConfigureActiveDisplayColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Captions the active-display column and turns off both filtering and the auto-filter
            /// row for it.
            /// </summary>
            internal void ConfigureActiveDisplayColumn(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithAllowFilter(false).WithAutoFilter(false).FitToBestWidth();
            }

            internal void BuildPhysicianNameFilter(GridConfigurator<PhysicianDTO> configurator)
            {
                configurator
                    .AddColumn<string>(p => p.NPI, null, null, null, null)
                    .AddColumn<string>(p => p.LastName, null, null, null, null)
                    .AddColumn<string>(p => p.FirstName, null, null, null, null);
            }

            /// <summary>
            /// Placeholder rows stand in for rows an asynchronous grid has not fetched yet, so they
            /// report false.
            /// </summary>
            internal bool IsRowLoaded(object row)
            {
                return !(row is NotLoadedObject);
            }

            internal StandingOrderDTO GetStandingOrderFromProxy(object row)
            {
                // A null row passes this cast and becomes null on the next line, but a non-null
                // row of any other type throws.
                var proxy = (ReadonlyThreadSafeProxyForObjectFromAnotherThread)row;
                object originalRow = proxy == null ? null : proxy.OriginalRow;
                // Yields null when the wrapped row is not a StandingOrderDTO.
                return originalRow as StandingOrderDTO;
            }
        }

        private sealed partial class FilterClosure
        {
            public OrderEntrySortHelpers Owner;
            public IQueryable<StandingOrder> StandingOrders;
            public Action<EntityGrid<StandingOrder, StandingOrderDTO>> ApplyCallback;
        }
    }
}
