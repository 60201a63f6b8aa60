/*
 * Serves client reads and updates for order entry. Almost every call is passed to one DAOClient,
 * which the constructor builds from the connection string and SQL configuration. The connection
 * string and configuration are also kept for the integration methods. Those methods build a
 * short-lived M2MClientIntegrationPeerService on each call instead of going through the DAO.
 * Blocking and unblocking pair the status change with an internal comment, using two DAO calls in
 * that order. Disposing the service disposes the DAO.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Clients;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients
{
	using global::System;
	using global::System.Linq.Expressions;
	using BusinessLogic.Services.Vendors.IntegrationPeer;
	using DataTransferObjects.Common.Comments;
	using DataTransferObjects.LabManagement.Salesmen;
	using DataTransferObjects.OrderEntry.Clients;
	using DataTransferObjects.Reports.Epidemiology;
	using DataTransferObjects.Transmissions.Integrations;
	using Domain.Data.ComplexTypes;

	/// <summary>
	/// The second argument is false, so callers still compile and get a warning rather than an
	/// error.
	/// </summary>
	[Obsolete("This wont be used anymore.", false)]
	public class ClientService : IDisposable
	{
		/// <summary>
		/// Kept with the configuration so that GetIntegrations and UpdateDIntegrations can create
		/// their own integration-peer service against the same database.
		/// </summary>
		private readonly string _connectionString;
		private readonly SqlConfiguration _configuration;
		private readonly IDAOClient _dao;

		public ClientService(string connectionString, SqlConfiguration configuration)
		{
			_connectionString = connectionString;
			_configuration = configuration;
			// The DAO that most methods delegate to is created here, so each ClientService owns it
			// and releases it in Dispose.
			_dao = new DAOClient(connectionString, configuration);
		}

		public void Dispose() => _dao?.Dispose();
		/// <summary>
		/// Returned as IQueryable, so callers can add filters or projections before the query runs.
		/// </summary>
		public IQueryable<ClientDTO> GetActive()
		{
			return _dao.GetActiveClients();
		}
		public IQueryable<ClientDTO> GetAll()
		{
			return _dao.GetAllClients();
		}
		public ClientDTO GetById(int id)
		{
			return _dao.GetByIdClient(id);
		}

		/// <summary>
		/// Batch overload that passes the whole id sequence to the DAO in one call, rather than
		/// looking up clients one at a time.
		/// </summary>
		public IEnumerable<ClientDTO> GetById(IEnumerable<int> ids)
		{
			return _dao.GetByIdClient(ids);
		}
		/// <summary>
		/// The filter is written against the Client entity, not the DTO, so it must use entity
		/// members; matches come back as ClientDTO.
		/// </summary>
		public IEnumerable<ClientDTO> GetByFilter(Expression<global::System.Func<Client, bool>> filter)
		{
			return _dao.GetByFilter(filter);
		}

		public int GetNumberOfBeds(int id)
		{
			return _dao.GetNumberOfBeds(id);
		}

		/// <summary>
		/// This and GetAllEntities hand out Client entities rather than DTOs, for callers that need
		/// the entity itself.
		/// </summary>
		public Client GetByIdEntity(int id)
		{
			return _dao.GetById(id);
		}

		public IQueryable<Client> GetAllEntities()
		{
			return _dao.GetAllClientEntities();
		}

		public IEnumerable<ClientSalesmanDTO> GetClientSalesmen(int salesmanId)
		{
			return this._dao.GetClientSalesmen(salesmanId);
		}

		/// <summary>
		/// Takes the comment as raw text plus an origin and an optional user id, unlike the
		/// overloads below that take a ready ClientInternalCommentDTO.
		/// </summary>
		public void AddInternalComment(string text, IList<int> clientIds, LocationType origin,
			int? currentUserId)
		{
			this._dao.AddInternalComment(text, clientIds, origin, currentUserId);
		}

		public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
		{
			this._dao.AddDocuments(ids, documentIds);
		}

		public ClientEpidemiologyReportDTO GetEpidemiologyReport(int clientId)
		{
			return this._dao.GetEpidemiologyReport(clientId);
		}

		public void UpdateEpidemiologyReport(ClientEpidemiologyReportDTO epi)
		{
			this._dao.UpdateEpidemiologyReport(epi);
		}

		public bool ExistClientWithSameMail(int clientId, string mail)
		{
			return this._dao.ExistClientWithSameMail(clientId, mail);
		}

		/// <summary>
		/// Blocks first, then records the same comment against every given client; these are two
		/// separate DAO calls made in this order.
		/// </summary>
		public void BlockClients(IEnumerable<int> clientIds, ClientInternalCommentDTO internalComment)
		{
			this._dao.BlockClients(clientIds);
			this._dao.AddInternalComment(clientIds, internalComment);
		}

		/// <summary>
		/// Mirrors BlockClients: it unblocks the clients, then records the comment against the same
		/// ids.
		/// </summary>
		public void UnBlockClients(IEnumerable<int> clientIds, ClientInternalCommentDTO internalComment)
		{
			this._dao.UnBlockClients(clientIds);
			this._dao.AddInternalComment(clientIds, internalComment);
		}

		public void AddInternalComment(IEnumerable<int> clientIds, ClientInternalCommentDTO internalComment)
		{
			this._dao.AddInternalComment(clientIds, internalComment);
		}

		/// <summary>
		/// Wraps the single id in a one-element array so the batch DAO call can be reused, e.g.
		/// client 7 becomes { 7 }.
		/// </summary>
		public void AddInternalComment(int clientId, ClientInternalCommentDTO internalComment)
		{
			this._dao.AddInternalComment(new[] { clientId }, internalComment);
		}

		public void UpdateComments(ClientDTO client)
		{
			this._dao.UpdateClientComments(client);
		}

		public void UpdateDocuments(int id, IEnumerable<int> documentIds)
		{
			this._dao.UpdateDocuments(id, documentIds);
		}

		public TimeRange GetBusinessHours(int clientId)
		{
			return this._dao?.GetBusinessHours(clientId);
		}

		public void UpdateBusinessHours(int clientId, TimeRange businessHours)
		{
			this._dao?.UpdateBusinessHours(clientId, businessHours);
		}

		/// <summary>
		/// Each linked set follows the same trio of Get…Ids, Update… and Get…Count, all forwarded
		/// to the DAO with the client id. The sets are physicians, contacts, sales representatives,
		/// destinations, and the Fecuent and confidential tests.
		/// </summary>
		public IList<int> GetPhysicianIds(int id)
		{
			return _dao.GetPhysicianIds(id);
		}

		public void UpdatePhysicians(int id, IList<int> dtoPhysiciansIds)
		{
			this._dao.UpdatePhysicians(id, dtoPhysiciansIds);
		}
		public int GetPhysicianCount(int id)
		{
			return this._dao.GetPhysicianCount(id);
		}

		/// <summary>
		/// ToList forces the query to run while the local service is still alive, so the returned
		/// list does not depend on it after the using scope disposes it.
		/// </summary>
		public IEnumerable<M2MClientIntegrationPeerDTO> GetIntegrations(int id)
		{
			using var service = new M2MClientIntegrationPeerService(this._connectionString, this._configuration);

			return service.GetByClient(id).ToList();
		}

		/// <summary>
		/// Also builds its own integration-peer service just for this update and disposes it when
		/// the method returns.
		/// </summary>
		public void UpdateDIntegrations(int id, IList<int> dtoIntegrationsIds)
		{
			using var service = new M2MClientIntegrationPeerService(this._connectionString, this._configuration);

			service.UpdateIntegrations(id, dtoIntegrationsIds);
		}
		/// <summary>
		/// Unlike the two methods above, this count comes from the DAO rather than from
		/// M2MClientIntegrationPeerService.
		/// </summary>
		public int GetIntegrationCount(int id)
		{
			return this._dao.GetIntegrationCount(id);
		}

		public IList<int> GetContactIds(int id)
		{
			return _dao.GetContactIds(id);
		}

		public void UpdateContacts(int id, IList<int> dtoContactsIds)
		{
			this._dao.UpdateContacts(id, dtoContactsIds);
		}
		public int GetContactCount(int id)
		{
			return this._dao.GetContactCount(id);
		}

		public IList<int> GetSalesRepresentativeIds(int id)
		{
			return _dao.GetSalesRepresentativeIds(id);
		}

		/// <summary>
		/// Takes full SalesmanDTO objects, whereas the other relation updates take lists of ids.
		/// </summary>
		public void UpdateSalesRepresentatives(int id, IList<SalesmanDTO> dtoSalesRepresentativesdto)
		{
			this._dao.UpdateSalesRepresentatives(id, dtoSalesRepresentativesdto);
		}
		public int GetSalesRepresentativeCount(int id)
		{
			return this._dao.GetSalesRepresentativeCount(id);
		}

		public IList<int> GetDestinationIds(int id)
		{
			return _dao.GetDestinationIds(id);
		}

		public void UpdateDestinations(int id, IList<int> dtoDestinationsIds)
		{
			this._dao.UpdateDestinations(id, dtoDestinationsIds);
		}
		public int GetDestinationCount(int id)
		{
			return this._dao.GetDestinationCount(id);
		}

		public IList<int> GetFecuentTestIds(int id)
		{
			return _dao.GetFecuentTestIds(id);
		}

		public void UpdateFecuentTests(int id, IList<int> dtoFecuentTestsIds)
		{
			this._dao.UpdateFecuentTests(id, dtoFecuentTestsIds);
		}
		public int GetFecuentTestCount(int id)
		{
			return this._dao.GetFecuentTestCount(id);
		}

		public IList<int> GetConfidentialTestIds(int id)
		{
			return _dao.GetConfidentialTestIds(id);
		}

		public void UpdateConfidentialTests(int id, IList<int> dtoConfidentialTestsIds)
		{
			this._dao.UpdateConfidentialTests(id, dtoConfidentialTestsIds);
		}
		public int GetConfidentialTestCount(int id)
		{
			return this._dao.GetConfidentialTestCount(id);
		}

		public IEnumerable<SalesmanDTO> GetSalesmenClient(int clientId)
		{
			return _dao.GetSalesmenClient(clientId);
		}

		public IEnumerable<int> GetClientsByBillto(int Id)
		{
			return _dao.GetClientsByBillto(Id);
		}

		public IList<int> GetReportRulesIdbyDestination(int clientid)
		{
			return _dao.GetReportRulesIdbyDestination(clientid);
		}

		/// <summary>
		/// Looks up a client status by its code string, which is passed to the DAO unchanged.
		/// </summary>
		public ClientStatusDTO GetStatusByCode(string code)
		{
			return this._dao.GetStatusByCode(code);
		}
	}
}
