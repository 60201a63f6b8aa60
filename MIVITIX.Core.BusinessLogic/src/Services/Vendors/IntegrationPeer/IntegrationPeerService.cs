/*
 * Thin service over the integration peer data-access object: it creates one DAO per instance from
 * the connection string and configuration, forwards every query and the insert to it, and disposes
 * it in Dispose. Queries come back as IQueryable and run only when enumerated, so the service must
 * stay undisposed until then.
 */
using System;
using System.Linq;

using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
using MIVITIX.Core.Domain.Services.IntegrationPeer;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer
{
    public class IntegrationPeerService : IDisposable
    {
        private readonly IDAOIntegrationPeer _dao;

        #region Constructor

        public IntegrationPeerService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOIntegrationPeer(connectionString, configuration);
        }

        public IQueryable<IntegrationPeerDTO> GetAllDto()
        {
            return _dao.GetAllDto();
        }

        public IQueryable<IntegrationPeerDTO> GetActiveDto()
        {
            return _dao.GetActiveDto();
        }

        /// <summary>
        /// The entity type is written in full because, inside this namespace, the bare name
        /// IntegrationPeer resolves to the namespace rather than the class.
        /// </summary>
        public IQueryable<MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations.IntegrationPeer> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IntegrationPeerDTO GetByCode(string integrationCode)
        {
            return _dao.GetByCode(integrationCode);
        }

        public IQueryable<IntegrationPeerDTO> Projection(IQueryable<MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations.IntegrationPeer> query)
        {
            return _dao.Projection(query);
        }

        /// <summary>
        /// Returns the projection as a function instead of applying it, so a grid can filter or
        /// page the entity query first and project afterwards.
        /// </summary>
        public Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations.IntegrationPeer>, IQueryable<IntegrationPeerDTO>> GridProjection()
        {
            return _dao.GridProjection();
        }

        #endregion Constructor

        #region IService Members

        public void Dispose()
        {
            _dao?.Dispose();
        }

        #endregion IService Members

        #region Modification

        public int Insert(IntegrationPeerDTO integration)
        {
            return _dao.InsertIntegration(integration);
        }

        #endregion Modification

    }
}
