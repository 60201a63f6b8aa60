/*
 * Declares client data access on the generic IDAO for Client. Clients are read as entity or DTO
 * queries, by id, by status code or through an expression filter. Internal comments, blocking,
 * documents, business hours and the epidemiology report each have their own members. Physicians,
 * contacts, sales representatives, destinations, FecuentTests and confidential tests share one
 * pattern: an Update taking the client id and the related items, a count, and an id list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Clients
{
	public interface IDAOClient : IDAO<Client>, IDisposable
	{
		IQueryable<Client> GetAllClientEntities();

		IQueryable<ClientDTO> GetAllClients();

		IQueryable<ClientDTO> GetActiveClients();

		ClientDTO GetByIdClient(int id);

		IEnumerable<ClientDTO> GetByIdClient(IEnumerable<int> ids);

		ClientStatusDTO GetStatusByCode(string code);

		IEnumerable<int> GetClientTestIds(int clientId);

		int GetNumberOfBeds(int id);

		IEnumerable<ClientSalesmanDTO> GetClientSalesmen(int salesmanId);

		/// <summary>
		/// One of two AddInternalComment overloads. This one takes the text, the client ids, a
		/// LocationType origin and a nullable current user id; the other takes a
		/// ClientInternalCommentDTO.
		/// </summary>
		void AddInternalComment(string text, IList<int> clientIds, LocationType origin, int? currentUserId);

		void BlockClients(IEnumerable<int> clientIds);

		void UnBlockClients(IEnumerable<int> clientIds);

		void AddInternalComment(IEnumerable<int> clientIds, ClientInternalCommentDTO internalComment);

		void UpdateClientComments(ClientDTO client);

		void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds);

		void UpdateDocuments(int id, IEnumerable<int> documentIds);

		/// <summary>
		/// Takes an expression tree rather than a delegate, so a LINQ provider can translate the
		/// filter.
		/// </summary>
		IEnumerable<ClientDTO> GetByFilter(Expression<Func<Client, bool>> filter);

		ClientEpidemiologyReportDTO GetEpidemiologyReport(int clientId);

		void UpdateEpidemiologyReport(ClientEpidemiologyReportDTO epi);

		TimeRange GetBusinessHours(int clientId);

		void UpdateBusinessHours(int clientId, TimeRange businessHours);

		bool ExistClientWithSameMail(int clientId, string mail);

		void UpdatePhysicians(int id, IList<int> dtoPhysiciansIds);

		int GetPhysicianCount(int id);

		IList<int> GetPhysicianIds(int id);

		int GetIntegrationCount(int id);

		void UpdateContacts(int id, IList<int> dtoContactsIds);

		int GetContactCount(int id);

		IList<int> GetContactIds(int id);

		/// <summary>
		/// Unlike the other Update members of this pattern, takes SalesmanDTO objects rather than
		/// ids.
		/// </summary>
		void UpdateSalesRepresentatives(int id, IList<SalesmanDTO> dtoSalesRepresentativesdto);

		int GetSalesRepresentativeCount(int id);

		IEnumerable<SalesmanDTO> GetSalesmenClient(int clientId);

		IList<int> GetSalesRepresentativeIds(int id);

		void UpdateDestinations(int id, IList<int> dtoDestinationsIds);

		int GetDestinationCount(int id);

		IList<int> GetDestinationIds(int id);

		void UpdateFecuentTests(int id, IList<int> dtoFecuentTestsIds);

		int GetFecuentTestCount(int id);

		IList<int> GetFecuentTestIds(int id);

		void UpdateConfidentialTests(int id, IList<int> dtoConfidentialTestsIds);

		int GetConfidentialTestCount(int id);

		IList<int> GetConfidentialTestIds(int id);

		IEnumerable<int> GetClientsByBillto(int id);

		IList<int> GetReportRulesIdbyDestination(int clientid);
	}
}
