using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Domain.Services.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    public class AbnService : IDisposable
    {
        private IDAOOrder _daoOrder;
        private IDAORequisition _daoRequisition;

        public AbnService(string connectionString, SqlConfiguration configuration)
        {
            // Each DAO gets its own copy of the caller's settings, so neither shares or alters the
            // caller's object; a null configuration stays null.
            var config = configuration is null ? null : new SqlConfiguration
            {
                AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled,
                EnableProxy = configuration.EnableProxy,
                LazyLoadingEnabled = configuration.LazyLoadingEnabled,
            };

            // Both DAOs are built from the same connection string and settings but are separate
            // objects, so order and requisition work does not share one instance.
            _daoOrder = new DAOOrder(connectionString, config);
            _daoRequisition = new DAORequisition(connectionString, config);
        }

        /// <summary>
        /// Obtener todas las ordenes que generan ABN
        /// </summary>
        /// <returns>ONLY CONDITIONS. Need to implement projection: Func<IQueryable<Order>, IQueryable<OrderAbnDTO>> projection, out List<OrderAbnDTO> orders</returns>
        public IQueryable<Order> GetAllOrders()
        {
            // The query is returned unexecuted; callers must run it before this service is
            // disposed, since Dispose releases the DAO behind it.
            return _daoOrder.GetAllOrderWithAbn();
        }

        /// <summary>
        /// This only builds the projection; apply it to the query from GetAllOrders to get
        /// OrderAbnDTO rows.
        /// </summary>
        public Func<IQueryable<Order>, IQueryable<OrderAbnDTO>> ProjectionOrder()
        {
            return DAOOrder.ProjectionAbn();
        }

        /// <summary>
        /// Actualizar el estado de las ordenes para el envio de ABN
        /// </summary>
        /// <param name="orderIds">Ids de las ordenes a actualizar</param>
        /// <param name="status">Estatus ABN a actualizar</param>
        public void UpdateOrderAbnStatus(List<int> orderIds, ABNStatus status)
        {
            _daoOrder.UpdateAbnStatus(orderIds, status);
        }

        /// <summary>
        /// Obtener el estado de ABN de la orden enviada
        /// </summary>
        public ABNStatus GetOrderAbnStatus(int orderId)
        {
            return _daoOrder.GetOrderAbnStatus(orderId);
        }

        /// <summary>
        /// Obtener todas las requisiciones que generan ABN
        /// </summary>
        /// <returns>ONLY CONDITIONS. Need to implement projection: Func<IQueryable<Requisition>, IQueryable<RequisitionAbnDTO>> projection, out List<RequisitionAbnDTO> orders</returns>
        public IQueryable<Requisition> GetAllRequisitions()
        {
            return _daoRequisition.GetAllRequisitionWithAbn();
        }

        /// <summary>
        /// Pairs with GetAllRequisitions the same way ProjectionOrder pairs with GetAllOrders.
        /// </summary>
        public Func<IQueryable<Requisition>, IQueryable<RequisitionAbnDTO>> ProjectionRequisition()
        {
            return DAORequisition.ProjectionAbn();
        }

        /// <summary>
        /// Actualizar el estado de las requisiciones para el envio de ABN
        /// </summary>
        /// <param name="requisitionsIds">Ids de las requisiciones a actualizar</param>
        /// <param name="status">Estatus ABN a actualizar</param>
        public void UpdateRequisitionAbnStatus(List<int> requisitionsIds, ABNStatus status)
        {
            _daoRequisition.UpdateAbnStatus(requisitionsIds, status);
        }

        /// <summary>
        /// Obtener el estado de ABN de la requisicion enviada
        /// </summary>
        public ABNStatus GetRequisitionAbnStatus(int requisitionId)
        {
            return _daoRequisition.GetRequisitionAbnStatus(requisitionId);
        }

        /// <summary>
        /// Disposes both DAOs in order; if the first throws, the second is not disposed.
        /// </summary>
        public void Dispose()
        {
            _daoOrder.Dispose();
            _daoRequisition.Dispose();
        }
    }
}
