/*
 * Extends the generic IService for IntegrationPeerDTO with DTO queries for all peers or only
 * active ones, the raw entity query, lookup by integration code and an insert that returns an int.
 * It also has two ways to turn an entity query into DTOs, applied directly or returned as a
 * function.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IntegrationPeer
{
    public interface IIntegrationPeerService : IService<IntegrationPeerDTO>, IDisposable
    {
        IQueryable<IntegrationPeerDTO> GetAllDto();

        IQueryable<IntegrationPeerDTO> GetActiveDto();

        IQueryable<Domain.Data.Entities.Vendors.Integrations.IntegrationPeer> GetAllEntities();

        IntegrationPeerDTO GetByCode(string integrationCode);

        IQueryable<IntegrationPeerDTO> Projection(IQueryable<Domain.Data.Entities.Vendors.Integrations.IntegrationPeer> query);

        Func<IQueryable<Domain.Data.Entities.Vendors.Integrations.IntegrationPeer>, IQueryable<IntegrationPeerDTO>> GridProjection();

        /// <summary>
        /// Redeclared with new, so it hides the Dispose inherited through IDisposable on this
        /// interface type. A single public Dispose method in a class still satisfies both.
        /// </summary>
        new void Dispose();

        int Insert(IntegrationPeerDTO integration);
    }
}
