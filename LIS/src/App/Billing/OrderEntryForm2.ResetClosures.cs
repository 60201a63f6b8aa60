/*
 * Holds the state for the order entry form's reset actions: public fields are set first, then one
 * method runs the reset. The dispatch reset opens its own unit of work, reads the server clock and
 * bulk-updates the matching orders to clear their dispatched value and force a new dispatch. The
 * two other resets pass order ids to the order service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        private sealed partial class DispatchFlagReset
        {
            /// <summary>
            /// Must be set before MarkForDispatchRetry; the update matches orders whose Id is in
            /// this sequence, so an empty sequence matches no orders.
            /// </summary>
            public IEnumerable<int> OrderIds;

            internal void MarkForDispatchRetry()
            {
                IUnitOfWork unitOfWork = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.
                    Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create();
                try
                {
                    ServerTimeCapture capture = new ServerTimeCapture();
                    // Read once before the update, so every matched order gets the same
                    // LastModifiedDate from the server clock.
                    capture.ServerTime = unitOfWork.GetServerTime();
                    unitOfWork.Update<Order>(
                        o => OrderIds.Contains(o.Id),
                        map => new Order()
                        {
                            DispatchedToPracticeFusion = null,
                            ForceDispatchToPracticeFusion = true,
                            LastModifiedDate = capture.ServerTime
                        });
                }
                finally
                {
                    // The unit of work is disposed even when the update throws.
                    if (unitOfWork != null)
                    {
                        unitOfWork.Dispose();
                    }
                }
            }
        }

        private sealed class ServerTimeCapture
        {
            public DateTime ServerTime;
        }

        private sealed class SentOrdersResetAction
        {
            public List<OrderViewDTO> Orders;
            public OrderServices OrderService;

            internal void ResetSentOrders()
            {
                // Select is deferred, so the ids are read from Orders only when the service
                // enumerates them.
                OrderService.ResetOrdersSentToReferenceLabData(Orders.Select(order => order.Id));
            }
        }

        private sealed class ResultsResetAction
        {
            public List<OrderViewDTO> Orders;
            public OrderServices OrderService;

            internal void ResetResultsSent()
            {
                OrderService.ResetResultSentFromReferenceLabData(Orders.Select(order => order.Id));
            }
        }

        private sealed partial class FilterState
        {
            public OrderEntryForm2 Owner;
            public IQueryable<vwOrders> OrderQuery;
            public Action<EntityGrid<vwOrders, OrderViewDTO>> ApplyAction;
        }
    }
}
