/*
 * Exposes order queries for the publisher partner by passing the publisher integration code to
 * each code-scoped DAO call, and hands out a static projection that applies the same code. The DAO
 * is created from the connection string and configuration and is released in Dispose.
 * GetAllEntities and GetNewTransmissions take no code: the first returns unscoped orders, and the
 * second is scoped by the integration id its caller passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
using MIVITIX.Core.Domain.Data.Entities.Settings.Ixtevo;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Orders.IxteVo;

using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IxteVo;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo
{
    /// <summary>
    /// Order queries for the publisher partner; every call is scoped by
    /// IxteVoPublisherIntegrationCode.
    /// </summary>
    public class OrderIxteVoService : IOrderIxteVoService
    {
        /// <summary>
        /// These codes are also declared in OrderIxtevoServices; change both or the two services
        /// will look up different partners.
        /// </summary>
        public const string IxteVoPublisherIntegrationCode = "LPPUB";
        public const string IxteVoSubscriberIntegrationCode = "LPSUB";

        IDAOOrderIxteVo _dao;

        public OrderIxteVoService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOOrderIxtevo(connectionString, configuration);
        }

        #region ILpPublisherSearchService Members

        public IQueryable<OrderIxteVoDTO> GetAll()
        {
            return _dao.GetAllOrderIxteVo(IxteVoPublisherIntegrationCode);
        }

        public IQueryable<OrderIxteVoDTO> GetActives()
        {
            return _dao.GetActiveOrderIxteVo(IxteVoPublisherIntegrationCode);
        }

        /// <summary>
        /// The orders themselves, for callers that filter them before ProjectionSearch.
        /// </summary>
        public IQueryable<Order> GetAllEntities()
        {
            return _dao.GetAll(false);
        }

        /// <summary>
        /// Takes a numeric integration id rather than the code constant, so the caller chooses the
        /// peer.
        /// </summary>
        public IEnumerable<OrderIxtevoTransmissionDTO> GetNewTransmissions(int integrationId)
        {
            return _dao.GetNewTransmissions(integrationId);
        }

        /// <summary>
        /// Static and stateless: the returned lambda fixes the code argument, so callers only
        /// supply the order query, for example a filtered GetAllEntities.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderIxteVoDTO>> ProjectionSearch()
        {
            return query => DAOOrderIxtevo.Projection(query, IxteVoPublisherIntegrationCode);
        }

        /// <summary>
        /// Scoped by the publisher code. OrderIxtevoServices has a method of the same name and
        /// return type that builds its dictionary straight from the unit of work.
        /// </summary>
        public IDictionary<int, IxtevoPublisherSettingDTO> GetResultIxtevoPublisherSettingByClient()
        {
            return _dao.GetResultIxtevoPublisherSettingByClient(IxteVoPublisherIntegrationCode);
        }

        #endregion ILpPublisherSearchService Members

        #region IService Members

        public void Dispose()
        {
            _dao?.Dispose();
        }

        #endregion IService Members
    }
}
