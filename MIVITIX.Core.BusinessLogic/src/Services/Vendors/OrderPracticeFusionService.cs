/*
 * Exposes Practice Fusion order queries by forwarding to a DAO created in the constructor. Results
 * come either as projected DTO queries or as raw order entities. The service also hands out the
 * DAO's projection so callers can turn their own order queries into DTOs.
 */
using MIVITIX.Core.DataTransferObjects.Vendors;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Orders.PracticeFusion;
using MIVITIX.Core.Projections;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors
{
    public class OrderPracticeFusionService : IOrderPracticeFusionService
    {
        public const string PracticeFusionPublisherIntegrationCode = "PF";
        private IDAOOrderPracticeFusion _dao;

        public OrderPracticeFusionService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOOrderPracticeFusion(connectionString, configuration);
        }

        public IQueryable<OrderPracticeFusionDTO> GetAll()
        {
            return _dao.GetAllOrderPracticeFusion();
        }

        public IQueryable<OrderPracticeFusionDTO> GetActives()
        {
            return _dao.GetActiveOrderPracticeFusion();
        }

        public IQueryable<Order> GetAllEntities()
        {
            // Keeps orders whose patient client has at least one integration peer with code "PF".
            // A client linked to several peers qualifies if any one of them matches.
            return _dao.GetAll(false).Where(x => x.PatientClient.IntegrationPeers.Any(i => i.IntegrationPeer.Code == PracticeFusionPublisherIntegrationCode));
        }

        public void Dispose()
        {
            if (_dao != null) _dao.Dispose();
        }

        /// <summary>
        /// Static, so the projection is available without constructing the service or opening a
        /// DAO.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderPracticeFusionDTO>> ProjectionSearch()
        {
            return DAOOrderPracticeFusion.Projection;
        }
    }
}
