using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.System;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.System
{
    /// <summary>
    /// Locks on order tests, orders, invoices and requisitions per concurrence area.
    /// </summary>
    public interface ILockService : IService<LockDTO>, IDisposable
    {
        /// <summary>
        /// Lock all OrderTest associated with order
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="area"></param>
        /// <param name="username">Username tryig to lock the order-test</param>
        /// <param name="userId">User id tryig to lock the order-test</param>
        /// <returns>lockedIds</returns>
        IEnumerable<int> LockOrderTests(int orderId, ConcurrenceArea area, string username, int? userId);

        /// <summary>
        /// Unlock all OrderTest associated with order
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="area"></param>
        /// <param name="userId">User id tryig to lock the order-test</param>
        void UnlockOrderTests(int orderId, ConcurrenceArea area, int? userId);
        /// <summary>
        /// The unlock overloads by id below release locks without an area or user.
        /// </summary>
        IQueryable<LockedOrderTestDTO> GetLockedM2MOrderTests();
        IQueryable<LockedOrderDTO> GetLockedOrders();
        void UnlockOrderTests(IEnumerable<int> orderTestIds);
        /// <summary>
        /// Releases locks on the given orders.
        /// </summary>
        void UnlockOrders(IEnumerable<int> orderIds);
        IQueryable<LockedInvoiceDTO> GetLockedInvoices();
        IQueryable<LockedRequisitionDTO> GetLockedRequisitions();
        void UnlockRequisitions(IEnumerable<int> reqIds);
        /// <summary>
        /// Releases locks on the given invoices.
        /// </summary>
        void UnlockInvoices(IEnumerable<int> invoiceIds);
    }
}
