/*
 * Declares data access for integration peers and for their many-to-many links to clients. Both
 * interfaces offer entity queries, DTO queries of all or active rows, and a Projection that turns
 * a caller-built entity query into DTOs. The link interface also reads and writes Ixtevo publisher
 * and subscriber setting DTOs, either by link id or by client and integration codes.
 */
namespace MIVITIX.Core.Domain.Services.IntegrationPeer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.Shared.Enums;
    using System.Linq.Expressions;

    using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
    using MIVITIX.Core.DataTransferObjects.Settings.Ixtevo;
    using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;

    public interface IDAOIntegrationPeer : IDAO<IntegrationPeer>
    {
        IQueryable<IntegrationPeerDTO> GetAllDto();

        IQueryable<IntegrationPeerDTO> GetActiveDto();

        IQueryable<IntegrationPeer> GetAllEntities();

        IntegrationPeerDTO GetByCode(string integrationCode);

        /// <summary>
        /// Takes an entity query, so a caller can filter it first and map only the remaining rows
        /// to DTOs.
        /// </summary>
        IQueryable<IntegrationPeerDTO> Projection(IQueryable<IntegrationPeer> query);

        /// <summary>
        /// Unlike Projection, returns the mapping as a function to be applied later to whatever
        /// query the caller holds.
        /// </summary>
        Func<IQueryable<IntegrationPeer>, IQueryable<IntegrationPeerDTO>> GridProjection();

        int InsertIntegration(IntegrationPeerDTO integration);
    }

    /// <summary>
    /// Data-access contract for the many-to-many link between clients and integration peers,
    /// holding per-client Ixtevo settings.
    /// </summary>
    public interface IDAOM2MClientIntegrationPeer : IDAO<M2MClientIntegrationPeer>
    {
        IQueryable<M2MClientIntegrationPeerDTO> GetAllDto();

        IQueryable<M2MClientIntegrationPeerDTO> GetActiveDto();

        IQueryable<M2MClientIntegrationPeer> GetAllEntities();

        IQueryable<M2MClientIntegrationPeerDTO> Projection(IQueryable<M2MClientIntegrationPeer> query);

        IxtevoPublisherSettingDTO GetIxtevoPublisherSetting(int id);

        void UpdateIxteVoPublisherSetting(IxtevoPublisherSettingDTO setting);

        IEnumerable<M2MClientIntegrationPeerDTO> GetByClient(int clientId);

        void UpdateIntegrations(int clientId, IEnumerable<int> integrationPeerIds);

        IxtevoSubscriberSettingDTO GetIxtevoSubscriberSetting(int id);

        void UpdateIxtevoSubscriberSetting(IxtevoSubscriberSettingDTO setting);

        bool HasEnabledIntegration(int clientId, int integrationId);

        /// <summary>
        /// Two overloads select publisher settings: the client is given as a string code here and
        /// as an int in the next, while the integration is always a string code.
        /// </summary>
        IxtevoPublisherSettingDTO GetIntegrationPublisherSettingBy(string clientCode, string integrationCode);

        IxtevoPublisherSettingDTO GetIntegrationPublisherSettingBy(int clientCode, string integrationCode);

        IxtevoSubscriberSettingDTO GetIntegrationSubscriberSettingBy(string clientCode, string integrationCode);
    }
}
