/*
 * Runs the client edit form's reads and writes for each related list (integration peers, contacts,
 * sales representatives, business hours, destinations, physicians, frequent and result-entry
 * tests) and their counts inside tasks started with Task.Factory.StartNew, so each service call
 * runs off the calling thread and the caller continues on the returned task. Load and save methods
 * use a service the caller passes in and never dispose it, so the caller must keep it open until
 * the task completes. Methods that read SelectedId.Value do so inside the task body, so the id
 * must still have a value when the task runs. Count methods instead create and dispose their own
 * service on each call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        #region Methods

        #region Integrations

        /// <summary>
        /// Projects each integration record of the selected client to its IntegrationPeer, giving
        /// one list entry per record. If the service returns two records with the same peer, both
        /// entries stay in the list.
        /// </summary>
        private Task<List<int>> LoadPeerIds(ClientService clientGateway)
        {
            return Task.Factory.StartNew(() =>
            {
                return clientGateway.GetIntegrations(this.SelectedId.Value).Select(integration => integration.IntegrationPeer).ToList();
            });
        }

        /// <summary>
        /// Hands the whole array to the service for the selected client. The service decides
        /// whether it replaces or adds to the stored peers.
        /// </summary>
        private Task SavePeerIds(ClientService clientGateway, int[] peerIds)
        {
            return Task.Factory.StartNew(() =>
            {
                clientGateway.UpdateDIntegrations(this.SelectedId.Value, peerIds);
            });
        }

        /// <summary>
        /// Fetches every integration again and keeps the one whose IntegrationPeer equals peer. The
        /// result is null when none match. SingleOrDefault throws when several match, which faults
        /// the task; for example, records with peers 3, 5 and 5 looked up with peer 5 fault the
        /// task.
        /// </summary>
        private Task<M2MClientIntegrationPeerDTO> FindPeer(ClientService clientGateway, int peer)
        {
            return Task.Factory.StartNew(() =>
            {
                return clientGateway.GetIntegrations(this.SelectedId.Value).SingleOrDefault(integration => integration.IntegrationPeer == peer);
            });
        }

        #endregion

        #region Contacts

        /// <summary>
        /// ToList runs inside the task, so any deferred query from the service is enumerated on the
        /// worker thread. The caller gets a finished list rather than a lazy sequence.
        /// </summary>
        private Task<List<int>> LoadContactIds(ClientService clientGateway)
        {
            return Task.Factory.StartNew(() =>
            {
                return clientGateway.GetContactIds(this.SelectedId.Value).ToList();
            });
        }

        private Task SaveContacts(ClientService clientGateway, int[] contactIds)
        {
            return Task.Factory.StartNew(() =>
            {
                clientGateway.UpdateContacts(this.SelectedId.Value, contactIds);
            });
        }

        #endregion

        #region Sales representatives

        private Task<List<int>> LoadSalesRepresentativeIds(ClientService clientGateway)
        {
            return Task.Factory.StartNew(() =>
            {
                return clientGateway.GetSalesRepresentativeIds(this.SelectedId.Value).ToList();
            });
        }

        /// <summary>
        /// Unlike the other save methods, this one passes full SalesmanDTO objects rather than ids.
        /// </summary>
        private Task SaveSalesRepresentatives(ClientService clientGateway, List<SalesmanDTO> salesRepresentatives)
        {
            return Task.Factory.StartNew(() =>
            {
                clientGateway.UpdateSalesRepresentatives(this.SelectedId.Value, salesRepresentatives);
            });
        }

        #endregion

        #region Business hours

        /// <summary>
        /// Uses the form's clientService field rather than a service passed in.
        /// hours.SelectedTimeRange is read when the task runs, not when it starts, so the editor
        /// must keep its selection until then.
        /// </summary>
        private Task SaveBusinessHours(TimeRangeEditorForm hours)
        {
            return Task.Factory.StartNew(() =>
            {
                this.clientService.UpdateBusinessHours(this.SelectedId.Value, hours.SelectedTimeRange);
            });
        }

        #endregion

        #region Comments

        /// <summary>
        /// Runs synchronously and builds one DTO per billing comment, in input order. An empty list
        /// gives an empty result, and a null list throws before anything is built.
        /// </summary>
        private List<ClientInternalCommentDTO> ToInternalComments(List<ClientBillingComment> billingComments)
        {
            var comments = new List<ClientInternalCommentDTO>();

            billingComments.ForEach(comment => comments.Add(new ClientInternalCommentDTO(comment)));

            return comments;
        }

        #endregion

        #region Destinations

        /// <summary>
        /// This method and the ones after it take clientId as a parameter instead of reading
        /// SelectedId. That lets them run for a client id chosen by the caller.
        /// </summary>
        private Task<List<int>> LoadDestinationIds(ClientService clientGateway, int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                return clientGateway.GetDestinationIds(clientId).ToList();
            });
        }

        /// <summary>
        /// Returns the service's IList as it is, without the ToList copy the other loaders make.
        /// </summary>
        private Task<IList<int>> LoadReportRuleIds(ClientService clientGateway, int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                return clientGateway.GetReportRulesIdbyDestination(clientId);
            });
        }

        private Task SaveDestinations(ClientService clientGateway, int clientId, List<int> destinationIds)
        {
            return Task.Factory.StartNew(() =>
            {
                clientGateway.UpdateDestinations(clientId, destinationIds);
            });
        }

        #endregion

        #region Physicians

        private Task<List<int>> LoadPhysicianIds(ClientService clientGateway, int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                return clientGateway.GetPhysicianIds(clientId).ToList();
            });
        }

        private Task SavePhysicians(ClientService clientGateway, int clientId, List<int> physicianIds)
        {
            return Task.Factory.StartNew(() =>
            {
                clientGateway.UpdatePhysicians(clientId, physicianIds);
            });
        }

        #endregion

        #region Tests

        private Task<List<int>> LoadFrequentTestIds(ClientService clientGateway, int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                // The service method names are spelled as the service declares them. The call
                // materialises the ids into a list on the worker thread.
                return clientGateway.GetFecuentTestIds(clientId).ToList();
            });
        }

        private Task SaveFrequentTests(ClientService clientGateway, int clientId, int[] frequentTestIds)
        {
            return Task.Factory.StartNew(() =>
            {
                clientGateway.UpdateFecuentTests(clientId, frequentTestIds);
            });
        }

        /// <summary>
        /// Takes a ClientServices instance, not the ClientService the other loaders use, so the
        /// caller must pass that type for result-entry tests.
        /// </summary>
        private Task<List<int>> LoadResultEntryTestIds(ClientServices clientGateway, int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                return clientGateway.GetResultEntryTests(clientId).ToList();
            });
        }

        private Task SaveResultEntryTests(ClientServices clientGateway, int clientId, List<int> resultEntryTestIds)
        {
            return Task.Factory.StartNew(() =>
            {
                clientGateway.UpdateResultEntryTests(clientId, resultEntryTestIds);
            });
        }

        #endregion

        #region Patients

        /// <summary>
        /// Passes only the client id to the patient service. Which patients change and how is
        /// decided there.
        /// </summary>
        private Task SyncPatientAddress(PatientService patientGateway, int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                patientGateway.UpdatePatientAddressSameAsClientByClientId(clientId);
            });
        }

        #endregion

        #region Counts

        /// <summary>
        /// The service is created from the provider inside the task, and the using block disposes
        /// it before the task completes. Each count therefore owns a short-lived service and does
        /// not depend on one held by the caller.
        /// </summary>
        private Task<int> CountPhysicians(int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    return service.GetPhysicianCount(clientId);
                }
            });
        }

        /// <summary>
        /// Same pattern as CountPhysicians: a new service per call, disposed once the count
        /// returns.
        /// </summary>
        private Task<int> CountIntegrations(int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    return service.GetIntegrationCount(clientId);
                }
            });
        }

        private Task<int> CountContacts(int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    return service.GetContactCount(clientId);
                }
            });
        }

        private Task<int> CountSalesRepresentatives(int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    return service.GetSalesRepresentativeCount(clientId);
                }
            });
        }

        private Task<int> CountDestinations(int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    return service.GetDestinationCount(clientId);
                }
            });
        }

        private Task<int> CountFrequentTests(int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    return service.GetFecuentTestCount(clientId);
                }
            });
        }

        /// <summary>
        /// This count creates a ClientServices rather than a ClientService, matching the type the
        /// result-entry loaders and savers take.
        /// </summary>
        private Task<int> CountResultEntryTests(int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientServices>())
                {
                    return service.GetResultEntryTestsCount(clientId);
                }
            });
        }

        /// <summary>
        /// Confidential tests have a count here but no load or save method in this part of the
        /// form.
        /// </summary>
        private Task<int> CountConfidentialTests(int clientId)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    return service.GetConfidentialTestCount(clientId);
                }
            });
        }

        #endregion

        #endregion
    }
}
