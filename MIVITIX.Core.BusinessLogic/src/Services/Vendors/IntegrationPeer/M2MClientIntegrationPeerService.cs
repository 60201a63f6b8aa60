/*
 * Reads and updates the links between clients and integration peers, along with their publisher
 * and subscriber settings, mostly by passing each call through to one owned data-access object.
 * The connection string and configuration are kept so that client and integration-peer services
 * can be created inside each HasEnabledIntegration call and disposed of there. The overload that
 * takes a client code and an integration name checks the client's state first, and it inserts an
 * active integration peer when no peer has the given code. The other overload only reads and
 * returns false when the peer is missing.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IntegrationPeer;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Settings.Ixtevo;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.IntegrationPeer;

using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer
{
    public class M2MClientIntegrationPeerService : IM2MClientIntegrationPeerService
    {
        /// <summary>
        /// Kept together with _configuration so helper services can be created against the same
        /// database for each call.
        /// </summary>
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;

        /// <summary>
        /// Created in the constructor and released by Dispose.
        /// </summary>
        private readonly IDAOM2MClientIntegrationPeer _dao;

        public M2MClientIntegrationPeerService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;

            _dao = new DAOM2MClientIntegrationPeer(connectionString, configuration);
        }

        public IQueryable<M2MClientIntegrationPeerDTO> GetAll()
        {
            return _dao.GetAllDto();
        }

        public IQueryable<M2MClientIntegrationPeerDTO> GetActives()
        {
            return _dao.GetActiveDto();
        }

        public IQueryable<M2MClientIntegrationPeer> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IxtevoPublisherSettingDTO GetIxtevoPublisherSetting(int id)
        {
            return _dao.GetIxtevoPublisherSetting(id);
        }

        public IxtevoSubscriberSettingDTO GetIxtevoSubscriberSetting(int id)
        {
            return _dao.GetIxtevoSubscriberSetting(id);
        }

        /// <summary>
        /// A zero or negative client id returns an empty result without querying.
        /// </summary>
        public IEnumerable<M2MClientIntegrationPeerDTO> GetByClient(int clientId)
        {
            if (clientId <= 0)
            {
                return Enumerable.Empty<M2MClientIntegrationPeerDTO>();
            }

            return _dao.GetByClient(clientId);
        }

        public IxtevoPublisherSettingDTO GetIntegrationPublisherSettingBy(string clientCode, string integrationCode)
        {
            return _dao.GetIntegrationPublisherSettingBy(clientCode, integrationCode);
        }

        public IxtevoPublisherSettingDTO GetIntegrationPublisherSettingBy(int clientId, string integrationCode)
        {
            return _dao.GetIntegrationPublisherSettingBy(clientId, integrationCode);
        }

        public IxtevoSubscriberSettingDTO GetIntegrationSubscriberSettingBy(string clientCode, string integrationCode)
        {
            return _dao.GetIntegrationSubscriberSettingBy(clientCode, integrationCode);
        }

        /// <summary>
        /// Turns a caller-built entity query into DTOs, so it can be used with GetAllEntities after
        /// extra filtering.
        /// </summary>
        public IQueryable<M2MClientIntegrationPeerDTO> Projection(IQueryable<M2MClientIntegrationPeer> query)
        {
            return _dao.Projection(query);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// clientId and the peer ids go straight to the data-access object; what is replaced or
        /// kept is decided there.
        /// </summary>
        public void UpdateIntegrations(int clientId, IEnumerable<int> integrationPeerIds)
        {
            _dao.UpdateIntegrations(clientId, integrationPeerIds);
        }

        public void UpdateIxtevoPublisherSetting(IxtevoPublisherSettingDTO setting)
        {
            _dao.UpdateIxteVoPublisherSetting(setting);
        }

        public void UpdateIxtevoSubscriberSetting(IxtevoSubscriberSettingDTO setting)
        {
            _dao.UpdateIxtevoSubscriberSetting(setting);
        }

        /// <summary>
        /// Returns false for an unknown, inactive or blocked client before any integration-peer
        /// lookup is made.
        /// </summary>
        public bool HasEnabledIntegration(string clientCode, string integrationCode, string integrationName)
        {
            using (var clientService = new ClientService(_connectionString, _configuration))
            {
                var client = clientService.GetStatusByCode(clientCode);
                if (client == null || !client.Active || client.Blocked)
                {
                    return false;
                }

                int integrationPeerId;
                using (var integrationPeerService = new IntegrationPeerService(_connectionString, _configuration))
                {
                    var integrationPeer = integrationPeerService.GetByCode(integrationCode);
                    // An existing but inactive peer gives false without checking the client's
                    // link.
                    if (integrationPeer != null)
                    {
                        if (!integrationPeer.Active)
                        {
                            return false;
                        }

                        integrationPeerId = integrationPeer.Id;
                    }
                    else
                    {
                        // Registers an unknown integration code as a new active peer with its name
                        // trimmed and upper-cased, so integrationName must be non-null here; the
                        // check below then runs against the newly inserted id.
                        integrationPeer = new IntegrationPeerDTO
                        {
                            Code = integrationCode,
                            Name = integrationName.Trim().ToUpperInvariant(),
                            Active = true
                        };

                        integrationPeerId = integrationPeerService.Insert(integrationPeer);
                    }
                }

                return _dao.HasEnabledIntegration(client.Id, integrationPeerId);
            }            
        }

        /// <summary>
        /// Does not check whether the client is active or blocked, and never inserts a peer;
        /// &amp;&amp; short-circuits, so the link lookup runs only for an existing active peer.
        /// </summary>
        public bool HasEnabledIntegration(int clientId, string integrationCode)
        {
            using (var integrationPeerService = new IntegrationPeerService(_connectionString, _configuration))
            {
                var integrationPeer = integrationPeerService.GetByCode(integrationCode);
                return integrationPeer != null && integrationPeer.Active && _dao.HasEnabledIntegration(clientId, integrationPeer.Id);
            }
        }
    }
}
