/*
 * Declares the client operations for order entry on top of the shared IService contract for
 * ClientDTO. Reads return either DTOs or Client domain entities, and the entity query can be
 * composed further by the caller. Several related collections (physicians, contacts, sales
 * representatives, destinations, frequent and confidential tests) each get a getter, an Update
 * method keyed by client id and a Get…Count. Blocking, unblocking and comment methods take a batch
 * of client ids together with a ClientInternalCommentDTO.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Client
{
    /// <summary>
    /// The Obsolete attribute has no error flag, so code using this interface still builds and each
    /// use only raises a warning.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public interface IClientService : IService<ClientDTO>
    {
        ClientDTO GetById(int id);
        IEnumerable<ClientDTO> GetById(IEnumerable<int> ids);
        /// <summary>
        /// The filter is an expression tree over the Client entity, not over ClientDTO, so a LINQ
        /// provider can translate it; predicates on DTO fields cannot be passed here.
        /// </summary>
        IEnumerable<ClientDTO> GetByFilter(Expression<Func<Domain.Data.Entities.OrderEntry.Clients.Client, bool>> filter);
        int GetNumberOfBeds(int id);
        MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client GetByIdEntity(int id);
        /// <summary>
        /// An IQueryable is deferred, so filters and projections the caller adds join the same
        /// query and nothing runs until it is enumerated.
        /// </summary>
        IQueryable<Domain.Data.Entities.OrderEntry.Clients.Client> GetAllEntities();

        IEnumerable<ClientSalesmanDTO> GetClientSalesmen(int salesmanId);

        /// <summary>
        /// Three AddInternalComment overloads exist: this one builds from raw text, an origin and
        /// an optional user id, while the two below take a prepared ClientInternalCommentDTO for
        /// many clients or for one.
        /// </summary>
        void AddInternalComment(string text, IList<int> clientIds, LocationType origin, int? currentUserId);
        void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds);
        ClientEpidemiologyReportDTO GetEpidemiologyReport(int clientId);
        void UpdateEpidemiologyReport(ClientEpidemiologyReportDTO epi);
        bool ExistClientWithSameMail(int clientId, string mail);
        void BlockClients(IEnumerable<int> clientIds, ClientInternalCommentDTO internalComment);
        void UnBlockClients(IEnumerable<int> clientIds, ClientInternalCommentDTO internalComment);
        void AddInternalComment(IEnumerable<int> clientIds, ClientInternalCommentDTO internalComment);
        void AddInternalComment(int clientId, ClientInternalCommentDTO internalComment);
        void UpdateComments(ClientDTO client);
        void UpdateDocuments(int id, IEnumerable<int> documentIds);

        /// <summary>
        /// Business hours are one TimeRange per client, and UpdateBusinessHours writes back the
        /// same shape.
        /// </summary>
        TimeRange GetBusinessHours(int clientId);

        void UpdateBusinessHours(int clientId, TimeRange businessHours);
        IList<int> GetPhysicianIds(int id);
        void UpdatePhysicians(int id, IList<int> dtoPhysiciansIds);
        int GetPhysicianCount(int id);

        IEnumerable<M2MClientIntegrationPeerDTO> GetIntegrations(int id);
        /// <summary>
        /// GetIntegrations returns M2MClientIntegrationPeerDTO objects while UpdateDIntegrations
        /// takes plain ids, so callers must map between the two shapes.
        /// </summary>
        void UpdateDIntegrations(int id, IList<int> dtoIntegrationsIds);
        int GetIntegrationCount(int id);
        IList<int> GetContactIds(int id);
        void UpdateContacts(int id, IList<int> dtoContactsIds);
        int GetContactCount(int id);

        // Salesman and its related
        IList<int> GetSalesRepresentativeIds(int id);
        
        /// <summary>
        /// Unlike the other Update… members, this takes full SalesmanDTO objects, whereas
        /// GetSalesRepresentativeIds returns only ids.
        /// </summary>
        void UpdateSalesRepresentatives(int id, IList<SalesmanDTO> dtoSalesRepresentativesdto);
        int GetSalesRepresentativeCount(int id);

        // Destination and its related
        IList<int> GetDestinationIds(int id);
        void UpdateDestinations(int id, IList<int> dtoDestinationsIds);
        int GetDestinationCount(int id);

        // fecuentTest and its related
        IList<int> GetFecuentTestIds(int id);
        void UpdateFecuentTests(int id, IList<int> dtoFecuentTestsIds);
        int GetFecuentTestCount(int id);

        // confidential tests
        IList<int> GetConfidentialTestIds(int id);
        void UpdateConfidentialTests(int id, IList<int> dtoConfidentialTestsIds);
        int GetConfidentialTestCount(int id);

        IEnumerable<SalesmanDTO> GetSalesmenClient(int clientId);

        IEnumerable<int> GetClientsByBillto(int Id);

        IList<int> GetReportRulesIdbyDestination(int clientid);

        ClientStatusDTO GetStatusByCode(string code);
    }
}
