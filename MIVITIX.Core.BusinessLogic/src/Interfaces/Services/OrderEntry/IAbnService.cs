/*
 * Declares a disposable ABN status service with the same shape for orders and for requisitions: an
 * entity query, a projection to ABN DTOs, a bulk status update by id list, and a read of a single
 * status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface IAbnService : IDisposable
    {
        IQueryable<Order> GetAllOrders();

        /// <summary>
        /// Applies to a query from GetAllOrders, which may already be filtered, and yields the ABN
        /// DTO query.
        /// </summary>
        Func<IQueryable<Order>, IQueryable<OrderAbnDTO>> ProjectionOrder();

        void UpdateOrderAbnStatus(List<int> orderIds, ABNStatus status);

        ABNStatus GetOrderAbnStatus(int orderId);

        IQueryable<Requisition> GetAllRequisitions();

        Func<IQueryable<Requisition>, IQueryable<RequisitionAbnDTO>> ProjectionRequisition();

        void UpdateRequisitionAbnStatus(List<int> requisitionsIds, ABNStatus status);

        ABNStatus GetRequisitionAbnStatus(int requisitionId);
    }
}
