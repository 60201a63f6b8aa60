/*
 * Provides data access for client records on top of the generic DAO base. It projects Client
 * entities into DTOs and reads ID lists and counts of one client's related collections. It writes
 * changes back through the unit of work held in _context. Most readers return composed queries
 * that run only when enumerated, while writers change tracked entities or insert rows and then
 * commit once at the end. The physician, contact, destination and test writers share one sync
 * pattern: keep members whose IDs are still listed, remove the rest, then load the missing ones
 * through another DAO built on the same _context and add them. Salesman links are join rows that
 * carry a commission, so they are diffed by salesman ID into deletes, inserts and commission
 * updates.
 */
namespace MIVITIX.Core.Domain.Services.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    using MIVITIX.Core.Domain.Data.ComplexTypes;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
    using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
    using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
    using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Rules;
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
    using MIVITIX.Core.Domain.Services.Contacts;
    using MIVITIX.Core.Domain.Services.Destinations;
    using MIVITIX.Core.Domain.Services.Physicians;
    using MIVITIX.Core.Domain.Services.Tests;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    /// Data Access Object of Client
    /// </summary>
    public class DAOClient : DAO<Client> , IDAOClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DAOClient"/> class.
        /// </summary>
        /// <param name="context">The c.</param>
        public DAOClient(EfUnitOfWork context)
            : base(context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAOClient"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The configuration.</param>
        public DAOClient(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Projections the specified t.
        /// </summary>
        /// <returns> Func </returns>
        public static Func<IQueryable<Client>, IQueryable<ClientDTO>> Projection()
        {
            // Returned as a function over a query so any Client query can be projected by it; the
            // Select composes into that query. Only these five fields are filled, and every other
            // ClientDTO field keeps its default.
            return t => t.Select(l => new ClientDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                DefaultBillTo = l.DefaultBillTo,
                Active = l.Active
            });
        }

        /// <summary>
        /// Projections the specified t.
        /// </summary>
        /// <returns> Func </returns>
        public static Func<IQueryable<Client>, IQueryable<ClientDTO>> ClientGridProjection()
        {
            // Location is flattened through ZipCode, City and State in the same Select.
            // StatusFormatted is computed inside the query: a client with Active = false gets
            // "Inactive".
            return t => t.Select(l => new ClientDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                CityId = l.ZipCode.CityId,
                City = l.ZipCode.City.Name,
                StateId = l.ZipCode.City.StateId,
                State = l.ZipCode.City.State.Name,
                CountryId = l.ZipCode.City.State.CountryId,
                Phone = l.Phone,
                Fax = l.Fax,
                Email = l.Email,
                Rating = l.Rating,
                Active = l.Active,
                StatusFormatted = l.Active ? "Active" : "Inactive"
            });
        }

        public IQueryable<ClientStatusDTO> ProjectionClientStatus(IQueryable<Client> query)
        {
            // Unlike the two static projections, this takes the query directly. It carries
            // Blocked, the flag that BlockClients and UnBlockClients set.
            return query.Select(x => new ClientStatusDTO
            {
                Id = x.Id,
                Code = x.Code,
                Name = x.Name,
                Blocked = x.Blocked,
                Active = x.Active
            });
        }

        public IQueryable<ClientDTO> GetActiveClients()
        {
            // Applies the five-field projection to the base class's GetActives query; nothing is
            // read until the caller enumerates the result.
            return Projection()(GetActives());
        }

        public IQueryable<Client> GetAllClientEntities()
        {
            // Returns entities rather than DTOs, so callers can navigate relations or add filters
            // before projecting.
            return GetAll();
        }

        public IQueryable<ClientDTO> GetAllClients()
        {
            return Projection()(GetAll());
        }

        public IEnumerable<ClientDTO> GetByFilter(Expression<Func<Client, bool>> filter)
        {
            // The filter runs on entities before projection, so it can test any Client property,
            // not only the DTO fields. The result is still a deferred query even though the return
            // type is IEnumerable.
            return Projection()(GetAll(true).Where(filter));
        }

        public ClientDTO GetByIdClient(int id)
        {
            // Builds the DTO through its entity constructor rather than Projection, so which
            // fields are filled depends on that constructor.
            return new ClientDTO(GetById(id));
        }

        public IEnumerable<ClientDTO> GetByIdClient(IEnumerable<int> ids)
        {
            // Batch overload that projects with the five-field Projection instead of the entity
            // constructor.
            return Projection()(GetById(ids));
        }

        public ClientStatusDTO GetStatusByCode(string code)
        {
            // FirstOrDefault yields null when no client has the code. If several clients share a
            // code, whichever the query returns first is used, because no ordering is applied.
            return ProjectionClientStatus(GetAll(true).Where(x => x.Code == code)).FirstOrDefault();
        }

        public IEnumerable<int> GetClientTestIds(int clientId)
        {
            // SingleOrDefault returns null when no client has the ID and throws if more than one
            // does.
            var client = GetAll().SingleOrDefault(x => x.Id == clientId);

            if (client == null)
            {
                // An unknown client gives null rather than an empty sequence, so callers must
                // check for null before enumerating.
                return null;
            }

            // Reads IDs from the loaded entity's CommonlyUsedTests, whereas GetFecuentTestIds
            // projects the same collection inside the query.
            return client.CommonlyUsedTests.Select(x => x.Id);
        }

        public TimeRange GetBusinessHours(int clientId)
        {
            var client = GetById(clientId);

            return client.BusinessHours;
        }

        public void UpdateBusinessHours(int clientId, TimeRange businessHours)
        {
            var client = GetById(clientId);

            client.BusinessHours = businessHours;

            // The entity is marked updated and BulkCommit saves it in the same call, so the new
            // hours are stored before the method returns.
            _context.Update(client);
            _context.BulkCommit();
        }

        public ClientEpidemiologyReportDTO GetEpidemiologyReport(int clientId)
        {
            // Narrowing to the one client before the Select fetches only the report fields. Single
            // throws if no client has the ID.
            var epidemiologyReport = GetAll()
                .Where(t => t.Id == clientId)
             .Select(t => new ClientEpidemiologyReportDTO
             {
                 EpidemiologyByCultureType = t.EpidemiologyByCultureType,
                 BacterialIncidence = t.BacterialIncidence,
                 BacterialIncidenceByOrganism = t.BacterialIncidenceByOrganism,
                 BacterialIncidenceSummary = t.BacterialIncidenceSummary,
                 EpidemiologyByCultureTypeSummary = t.EpidemiologyByCultureTypeSummary,
                 IncidenceOfInfectionByOrganism = t.IncidenceOfInfectionByOrganism,
                 MicrobiologySummary = t.MicrobiologySummary,
                 MultiDrugResistantOrganisms = t.MultiDrugResistantOrganisms,
                 OrganismsResistantToAntibiotics = t.OrganismsResistantToAntibiotics,
                 OrganismsSensitiveToAntibiotics = t.OrganismsSensitiveToAntibiotics,
                 InfectionRate = t.InfectionRate
             }).Single();

            return epidemiologyReport;
        }

        public void UpdateEpidemiologyReport(ClientEpidemiologyReportDTO epi)
        {
            // Every report field is overwritten from the DTO, so a field left empty in the DTO
            // replaces the stored value.
            var client = GetById(epi.Id);
            client.EpidemiologyByCultureType = epi.EpidemiologyByCultureType;
            client.BacterialIncidence = epi.BacterialIncidence;
            client.BacterialIncidenceByOrganism = epi.BacterialIncidenceByOrganism;
            client.BacterialIncidenceSummary = epi.BacterialIncidenceSummary;
            client.EpidemiologyByCultureTypeSummary = epi.EpidemiologyByCultureTypeSummary;
            client.IncidenceOfInfectionByOrganism = epi.IncidenceOfInfectionByOrganism;
            client.MicrobiologySummary = epi.MicrobiologySummary;
            client.MultiDrugResistantOrganisms = epi.MultiDrugResistantOrganisms;
            client.OrganismsResistantToAntibiotics = epi.OrganismsResistantToAntibiotics;
            client.OrganismsSensitiveToAntibiotics = epi.OrganismsSensitiveToAntibiotics;
            client.InfectionRate = epi.InfectionRate;
            _context.Update(client);
            // Saves with Commit, whereas the other writers in this class that commit use
            // BulkCommit.
            _context.Commit();
        }

        public int GetNumberOfBeds(int id)
        {
            return GetById(id).NumberOfBeds;
        }

        public void AddInternalComment(string text, IList<int> clientIds, LocationType origin, int? currentUserId)
        {
            // Creates one comment per client ID with the same text, stamped with local
            // DateTime.Now. All comments are inserted before a single BulkCommit, so the batch is
            // saved together. A repeated ID produces two comments for that client, and an empty
            // list still calls BulkCommit with nothing inserted.
            foreach (var clientId in clientIds)
            {
                var internalComment = new ClientBillingComment
                {
                    Active = true,
                    ClientId = clientId,
                    Date = DateTime.Now,
                    Text = text,
                    Origin = origin,
                    EmployeeId = currentUserId
                };
                _context.Insert(internalComment);
            }

            _context.BulkCommit();
        }

        public bool ExistClientWithSameMail(int clientId, string mail)
        {
            return _context.GetRepository<Client>().GetAll().Any(p => p.Id != clientId && p.Email.Equals(mail));
        }

        public IEnumerable<ClientSalesmanDTO> GetClientSalesmen(int salesmanId)
        {
            // Gets clients.
            var clientsQuery = this.GetActives();

            // Link rows for this salesman only; the join below pairs them with every active
            // client.
            var salesmenClientsQuery = _context.GetRepository<M2MClientSalesman>().GetAll().Where(t => t.SalesmanId == salesmanId);

            // A group join followed by DefaultIfEmpty is a left outer join, so every active client
            // appears, linked or not.
            var join = from t in clientsQuery
                       join a in salesmenClientsQuery on t.Id equals a.ClientId into default_a
                       from x in default_a.DefaultIfEmpty()
                       select new ClientSalesmanDTO
                       {
                           Id = t.Id,
                           Code = t.Code,
                           Name = t.Name,
                           Commission = x != null ? x.Commission : 0f,
                       };

            // ToList runs the query here, so the caller gets materialized rows.
            return join.ToList();
        }

        public void BlockClients(IEnumerable<int> clientIds)
        {
            // Updates by predicate instead of loading entities, and only Blocked appears in the
            // template. No Commit call follows here, unlike the entity-based writers.
            _context.Update<Client>(x => clientIds.Contains(x.Id), client => new Client { Blocked = true });
        }

        public void UnBlockClients(IEnumerable<int> clientIds)
        {
            _context.Update<Client>(x => clientIds.Contains(x.Id), client => new Client { Blocked = false });
        }

        /// <summary>
        /// Unlike the other overload, the date, employee, origin and OtherUser are copied from the
        /// DTO instead of being stamped with the current time.
        /// </summary>
        public void AddInternalComment(IEnumerable<int> clientIds, ClientInternalCommentDTO internalComment)
        {
            foreach (var clientId in clientIds)
            {
                var billingComment = new ClientBillingComment
                {
                    ClientId = clientId,
                    Date = internalComment.Date,
                    EmployeeId = internalComment.EmployeeId,
                    Origin = internalComment.Origin,
                    OtherUser = internalComment.OtherUser,
                    Text = internalComment.Text,
                    Active = true
                };
                _context.Insert(billingComment);
            }

            _context.BulkCommit();
        }

        public void UpdateClientComments(ClientDTO clientDto)
        {
            var client = GetById(clientDto.Id);
            client.RequisitionsComment = clientDto.RequisitionsComment;
            client.OrderEntryAlert = clientDto.OrderEntryAlert;
            client.StatementsComment = clientDto.StatementsComment;
            client.InvoicesComment = clientDto.InvoicesComment;
            client.OtherComment = clientDto.OtherComment;
            // The internal comments are rebuilt onto the entity before the single Update call that
            // saves it.
            UpdateInternalComment(client, clientDto);
            Update(client);
        }

        private void UpdateInternalComment(Client entity, ClientDTO dto)
        {
            // Replaces the collection with a new list built only from the DTO, so a comment
            // missing from dto.InternalComments is not in the new list. Each entry keeps the DTO's
            // Id and ClientId. A null InternalComments throws in the foreach.
            entity.BillingComments = new List<ClientBillingComment>();

            foreach (var comment in dto.InternalComments)
            {
                var billingComment = new ClientBillingComment
                {
                    Id = comment.Id,
                    ClientId = comment.ClientId,
                    Text = comment.Text,
                    Date = comment.Date,
                    EmployeeId = comment.EmployeeId,
                    OtherUser = comment.OtherUser,
                    Origin = comment.Origin,
                    Active = comment.Active
                };
                entity.BillingComments.Add(billingComment);
            }
        }

        public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
        {
            // Clients and documents are each loaded once. Per client, only documents not already
            // attached are added. Example: client docs {1,2} and documentIds {2,3} add only 3, so
            // repeating the call adds nothing.
            var clients = GetById(ids).ToList();
            var documents = _context.GetRepository<Document>().GetById(documentIds).ToList();

            foreach (var client in clients)
            {
                var documentsToAdd = documents
                    .Where(x => !client.Documents.Select(y => y.Id).Contains(x.Id))
                    .ToList();

                foreach (var document in documentsToAdd)
                {
                    client.Documents.Add(document);
                }

                _context.Update(client);
            }

            _context.BulkCommit();
        }

        public void UpdateDocuments(int id, IEnumerable<int> documentIds)
        {
            var client = GetById(id);
            // Makes the client's documents match the list exactly. Example: current {1,2} and ids
            // {2,3} add 3 and remove 1. An empty list removes every document.
            var documentsToAdd = _context.GetRepository<Document>().GetById(documentIds).ToList()
                .Where(x => !client.Documents.Select(y => y.Id).Contains(x.Id))
                .ToList();

            // Materialized with ToList before the loops, so removing from client.Documents does
            // not change a collection while it is being enumerated.
            var documentsToRemove = client.Documents
                .Where(x => !documentIds.Contains(x.Id))
                .ToList();

            foreach (var document in documentsToAdd)
            {
                client.Documents.Add(document);
            }

            foreach (var document in documentsToRemove)
            {
                client.Documents.Remove(document);
            }

            _context.Update(client);
            _context.BulkCommit();
        }

        public IList<int> GetPhysicianIds(int id)
        {
            // SelectMany flattens the one client's physicians; an unknown client ID gives an empty
            // list.
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Physicians).Select(t => t.Id).ToList();
        }

        public int GetPhysicianCount(int id)
        {
            // Counts inside the query; an unknown client ID gives 0.
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Physicians).Count();
        }

        public void UpdatePhysicians(int id, IList<int> dtoPhysiciansIds)
        {
            var client = GetById(id);
            var daoPhysician = new DAOPhysician(_context);
            // Physicians to keep are those whose IDs are still requested. Example: current {1,2,3}
            // and incoming {2,3,4} keep 2 and 3, remove 1, then load 4 and add it.
            var physiciansAlreadyInDb = client.Physicians
                .Where(x => dtoPhysiciansIds.Contains(x.Id))
                .ToList();

            // Both lists hold instances from the same client.Physicians collection, so Except
            // leaves exactly the members that were not kept. ToList copies them before removal.
            var itemsToRemove = client.Physicians
                .Except(physiciansAlreadyInDb)
                .ToList();

            foreach (var itemToRemove in itemsToRemove)
            {
                client.Physicians.Remove(itemToRemove);
            }

            // Diffs on IDs because the incoming list holds only IDs; the entities to add are then
            // loaded through DAOPhysician on the same context.
            var idsAdd = dtoPhysiciansIds.Except(physiciansAlreadyInDb.Select(x => x.Id)).ToList();

            var itemsToAdds = daoPhysician.GetById(idsAdd).ToList();
            foreach (var itemsToAdd in itemsToAdds)
            {
                client.Physicians.Add(itemsToAdd);
            }

            _context.Update(client);
            _context.BulkCommit();
        }

        public int GetIntegrationCount(int id)
        {
            // Counts the client's IntegrationPeers inside the query; an unknown client ID gives 0.
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.IntegrationPeers).Count();
        }

        public IList<int> GetContactIds(int id)
        {
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Contacts).Select(t => t.Id).ToList();
        }

        public int GetContactCount(int id)
        {
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Contacts).Count();
        }

        public void UpdateContacts(int id, IList<int> dtoContactsIds)
        {
            var client = GetById(id);
            var daoContact = new DAOContact(_context);
            // Same keep, remove and add sync as UpdatePhysicians, applied to Contacts through
            // DAOContact.
            var contactsAlreadyInDb = client.Contacts
                .Where(x => dtoContactsIds.Contains(x.Id))
                .ToList();

            var itemsToRemove = client.Contacts
                .Except(contactsAlreadyInDb)
                .ToList();

            foreach (var itemToRemove in itemsToRemove)
            {
                client.Contacts.Remove(itemToRemove);
            }
            var idsAdd = dtoContactsIds.Except(contactsAlreadyInDb.Select(x => x.Id)).ToList();

            var itemsToAdds = daoContact.GetById(idsAdd).ToList();
            foreach (var itemsToAdd in itemsToAdds)
            {
                client.Contacts.Add(itemsToAdd);
            }

            _context.Update(client);
            _context.BulkCommit();
        }

        public IEnumerable<SalesmanDTO> GetSalesmenClient(int clientId)
        {
            var salesmenQuery = _context.GetRepository<Salesman>().GetActives();
            // Mirror of GetClientSalesmen: every active salesman appears, and those without a link
            // row for this client get commission 0.
            var salesmenClients = _context.GetRepository<M2MClientSalesman>().GetAll().Where(t => t.ClientId == clientId);

            var join = from t in salesmenQuery
                       join a in salesmenClients on t.Id equals a.SalesmanId into default_a
                       from x in default_a.DefaultIfEmpty()
                       select new SalesmanDTO
                       {
                           Id = t.Id,
                           Code = t.Code,
                           FirstName = t.FirstName,
                           LastName = t.LastName,
                           Commission = x != null ? x.Commission : 0f,
                       };

            return join.ToList();
        }

        public IList<int> GetSalesRepresentativeIds(int id)
        {
            // Returns SalesmanId from the join rows, not the join row's own Id, so the IDs line up
            // with the salesman IDs used by UpdateSalesRepresentatives.
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Salesmen).Select(t => t.SalesmanId).ToList();
        }

        public int GetSalesRepresentativeCount(int id)
        {
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Salesmen).Count();
        }

        public void UpdateSalesRepresentatives(int clientId, IList<SalesmanDTO> dtoSalesRepresentativesdto)
        {
            // Loads the existing join rows, then diffs them by salesman ID. Example: existing
            // {1,2} and incoming {2,3} delete 1, insert 3 with its commission, and update 2's
            // commission.
            var salesman = GetAll().Where(t => t.Id == clientId).SelectMany(t => t.Salesmen).ToList();

            var exitingIdsInDb = salesman.Select(t => t.SalesmanId).ToList();
            // The incoming DTO Id is the salesman ID. A salesman listed twice makes the Single
            // lookups below throw.
            var incommimgIds = dtoSalesRepresentativesdto.Select(x => x.Id).ToList();
            var idsToAdd = incommimgIds.Except(exitingIdsInDb).ToList();
            var idsToDelete = exitingIdsInDb.Except(incommimgIds).ToList();
            var idsToUpdate = exitingIdsInDb.Intersect(incommimgIds).ToList();

            foreach (var id in idsToDelete)
            {
                var itemToDelete = salesman.Single(x => x.ClientId == clientId && x.SalesmanId == id);
                _context.Delete(itemToDelete);
            }

            foreach (var id in idsToAdd)
            {
                var item = new M2MClientSalesman
                {
                    SalesmanId = id,
                    ClientId = clientId,
                    Commission = dtoSalesRepresentativesdto.Single(x => x.Id == id).Commission
                };
                _context.Insert(item);
            }

            // Salesmen present on both sides keep their join row and only get the commission from
            // the DTO.
            foreach (var id in idsToUpdate)
            {
                var itemAlreadyInDb = salesman.Single(x => x.ClientId == clientId && x.SalesmanId == id);
                var itemFromIncomingDto = dtoSalesRepresentativesdto.Single(x => x.Id == id);
                itemAlreadyInDb.Commission = itemFromIncomingDto.Commission;
                _context.Update(itemAlreadyInDb);
            }

            // All deletes, inserts and updates are saved by this one commit.
            _context.BulkCommit();
        }

        public IList<int> GetDestinationIds(int id)
        {
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Destinations).Select(t => t.Id).ToList();
        }

        public int GetDestinationCount(int id)
        {
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Destinations).Count();
        }

        public void UpdateDestinations(int id, IList<int> dtoDestinationsIds)
        {
            var client = GetById(id);
            var daoClient = new DAODestination(_context);
            // Same keep, remove and add sync as UpdatePhysicians, applied to Destinations through
            // DAODestination.
            var itemsAlreadyInDb = client.Destinations
                .Where(x => dtoDestinationsIds.Contains(x.Id))
                .ToList();

            var itemsToRemove = client.Destinations
                .Except(itemsAlreadyInDb)
                .ToList();

            foreach (var itemToRemove in itemsToRemove)
            {
                client.Destinations.Remove(itemToRemove);
            }

            var idsAdd = dtoDestinationsIds.Except(itemsAlreadyInDb.Select(x => x.Id)).ToList();

            var itemsToAdds = daoClient.GetById(idsAdd).ToList();
            foreach (var itemsToAdd in itemsToAdds)
            {
                client.Destinations.Add(itemsToAdd);
            }

            _context.Update(client);
            _context.BulkCommit();
        }

        public IList<int> GetReportRulesIdbyDestination(int clientid)
        {
            // Only active report rules count. Their destination IDs are flattened without
            // Distinct, so a destination used by two rules appears twice.
            return GetAll().Where(t => t.Id == clientid).SelectMany(t => t.ReportRules).Where(t => t.Active == true).SelectMany(t => t.Destinations).Select(t => t.Id).ToList();
        }

        public IList<int> GetFecuentTestIds(int id)
        {
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.CommonlyUsedTests).Select(t => t.Id).ToList();
        }

        public int GetFecuentTestCount(int id)
        {
            // Counts CommonlyUsedTests inside the query; an unknown client ID gives 0.
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.CommonlyUsedTests).Count();
        }

        public void UpdateFecuentTests(int id, IList<int> dtoFecuentTestsIds)
        {
            var client = GetById(id);
            var daoClient = new DAOTest(_context);
            // Same keep, remove and add sync as UpdatePhysicians, applied to CommonlyUsedTests
            // with entities loaded through DAOTest.
            var itemsAlreadyInDb = client.CommonlyUsedTests
                .Where(x => dtoFecuentTestsIds.Contains(x.Id))
                .ToList();

            var itemsToRemove = client.CommonlyUsedTests
                .Except(itemsAlreadyInDb)
                .ToList();

            foreach (var itemToRemove in itemsToRemove)
            {
                client.CommonlyUsedTests.Remove(itemToRemove);
            }

            var idsAdd = dtoFecuentTestsIds.Except(itemsAlreadyInDb.Select(x => x.Id)).ToList();
            var itemsToAdds = daoClient.GetById(idsAdd).ToList();

            foreach (var itemsToAdd in itemsToAdds)
            {
                client.CommonlyUsedTests.Add(itemsToAdd);
            }

            _context.Update(client);
            _context.BulkCommit();
        }

        public IList<int> GetConfidentialTestIds(int id)
        {
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.ConfidentialTests).Select(t => t.Id).ToList();
        }

        public int GetConfidentialTestCount(int id)
        {
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.ConfidentialTests).Count();
        }

        public void UpdateConfidentialTests(int id, IList<int> dtoConfidentialTestsIds)
        {
            var client = GetById(id);
            var daoClient = new DAOTest(_context);
            // Same sync applied to ConfidentialTests, also through DAOTest.
            var itemsAlreadyInDb = client.ConfidentialTests
                .Where(x => dtoConfidentialTestsIds.Contains(x.Id))
                .ToList();

            var itemsToRemove = client.ConfidentialTests
                .Except(itemsAlreadyInDb)
                .ToList();

            foreach (var itemToRemove in itemsToRemove)
            {
                client.ConfidentialTests.Remove(itemToRemove);
            }

            var idsAdd = dtoConfidentialTestsIds.Except(itemsAlreadyInDb.Select(x => x.Id)).ToList();

            var itemsToAdds = daoClient.GetById(idsAdd).ToList();

            foreach (var itemsToAdd in itemsToAdds)
            {
                client.ConfidentialTests.Add(itemsToAdd);
            }

            _context.Update(client);
            _context.BulkCommit();
        }

        public IEnumerable<int> GetClientsByBillto(int id)
        {
            // Only active clients whose BillToId equals the given ID are returned. ToArray runs
            // the query immediately, so the caller gets a fixed array.
            return this.GetActives().Where(c => c.BillToId != null && c.BillToId == id).Select(c => c.Id).ToArray();
        }
    }
}
