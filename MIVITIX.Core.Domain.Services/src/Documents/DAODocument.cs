/*
 * Reads documents as DTO projections for order and requisition screens, pickers and HL7 or consent
 * exports, and keeps each document's many-to-many links in step with id lists sent by the caller.
 * The links cover orders, requisitions, their tests, QC lots and controls, standing orders, cases,
 * clients and patients. Most read methods return deferred IQueryable projections built by the
 * Projection* functions, while a few first load an owner entity into memory. Most UpdateDocument*
 * methods follow one pattern: load the document, keep the links whose ids are requested, drop the
 * rest, add the missing ones through a related DAO or repository on this DAO's _context, then
 * commit. The snapshot methods work in pairs: capture test-level document ids before the tests are
 * edited, then reconcile the owner's own document list against that capture.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Cases;
using MIVITIX.Core.Domain.Services.Clients;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Domain.Services.Patients;
using MIVITIX.Core.Domain.Services.QC.QCControls;
using MIVITIX.Core.Domain.Services.QC.QCLots;
using MIVITIX.Core.Domain.Services.Requisitions;
using MIVITIX.Core.Domain.Services.StandingOrders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Document = MIVITIX.Core.Domain.Data.Entities.Common.Documents.Document;

namespace MIVITIX.Core.Domain.Services.Documents
{
    /// <summary>
    /// Builds on the generic DAO&lt;Document&gt; base, whose GetAll, GetById, Update and _context
    /// are used throughout; the related DAOs created inside the update methods receive this same
    /// _context, so the entities they load are tracked together with the document.
    /// </summary>
    public class DAODocument : DAO<Document>, IDAODocument
    {
        //Constructor del DAOObject
        public DAODocument(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// Hands a connection string and SQL configuration to the base DAO instead of an existing
        /// unit of work; everything below works through _context either way.
        /// </summary>
        public DAODocument(string connectionString, Data.EntityFramework.Services.SqlConfiguration configuration) : base(connectionString, configuration)
        {
            
        }
      
        //proyeccion de la lista del projectiozn de DTO
        public static Func<IQueryable<Document>, IQueryable<DocumentOrderRequisitionDTO>> ProjectionForOrderRequisition()
        {
            // Only scalar columns are selected, so the query runs in SQL and no navigation is
            // loaded; the IsOrder, IsPatient and IsRequisition flags are not set by this
            // projection.
            return tt => tt.Select(l => new DocumentOrderRequisitionDTO
            {
                Id = l.Id,
                Name = l.Name,
                CreationDate = l.CreationDate,
                Size = l.Size,
                Active = l.Active
            });
        }

        public IQueryable<DocumentOrderRequisitionDTO> GetAllDocumentsForOrderRequisition()
        {
            // Deferred: nothing runs until the caller enumerates, so filters or paging the caller
            // adds are translated into the same SQL statement.
            var query = ProjectionForOrderRequisition()(GetAll());

            return query;
        }

        public DocumentOrderRequisitionDTO GetByName(string name)
        {
            // FirstOrDefault gives null when no document has exactly this name; with several
            // matches the query has no ordering, so which one comes back is not fixed.
            return ProjectionForOrderRequisition()(GetAll(true).Where(x => x.Name == name)).FirstOrDefault();
        }

        public DocumentOrderRequisitionDTO GetByIdDocumentForOrderRequisition(int id)
        {
            // Builds the DTO with its entity constructor from a fully loaded Document rather than
            // through the SQL projection.
            return new DocumentOrderRequisitionDTO(GetById(id));
        }

        public IQueryable<DocumentOrderRequisitionDTO> GetByOrderIdDocumentsForOrderRequisition(int orderId)
        {
            // The order must exist: for an unknown id SingleOrDefault yields null and the
            // following .Documents access throws NullReferenceException. Include loads the
            // documents with the order, the DTOs are then built in memory with the entity
            // constructor, and AsQueryable only wraps that in-memory list, so any later operators
            // run in memory rather than in SQL.
            var query = _context.GetRepository<Order>().GetAll()
                .Include(t => t.Documents).Where(x => x.Id == orderId).SingleOrDefault().Documents.Select(x => new DocumentOrderRequisitionDTO(x)
                {
                    IsOrder = true
                }).AsQueryable();

            return query;
        }

        public IQueryable<DocumentOrderRequisitionDTO> GetByPatientIdDocumentsForOrderRequisition(int patientId)
        {
            // Same shape as the order variant, for a patient: an unknown patient id throws the
            // same way, and only IsPatient is set on the results.
            var query = _context.GetRepository<Patient>().GetAll()
                .Include(t => t.Documents).Where(x => x.Id == patientId).SingleOrDefault().Documents.Select(x => new DocumentOrderRequisitionDTO(x)
                {
                    IsPatient = true
                }).AsQueryable();

            return query;
        }

        public IEnumerable<int> FilterDocuments(IEnumerable<int> documentIds, DocumentType type)
        {
            // Returns the ids of the loaded documents whose Type equals type; the ids are read
            // from the documents, not copied from the input list.
            return _context.GetRepository<Document>().GetById(documentIds).Where(x => x.Type == type).Select(x => x.Id);
        }

        public void AddOrderDocuments(List<int> orderIds, List<int> documentIds)
        {
            var orders = _context.GetRepository<Order>().GetById(orderIds);
            var documents = _context.GetRepository<Document>().GetById(documentIds);

            foreach (var order in orders)
            {
                // Union keeps every document already linked and appends the requested documents
                // that DocumentEqualityComparer does not match, so this only adds links, never
                // removes one, and an order is not given the same document twice.
                order.Documents = order.Documents.Union(documents, new DocumentEqualityComparer()).ToList();
            }

            // One BulkCommit after the loop saves the new links for all orders together.
            _context.BulkCommit();
        }

        public void AddRequisitionDocuments(List<int> requisitionIds, List<int> documentIds)
        {
            var requisitions = _context.GetRepository<Requisition>().GetById(requisitionIds);
            var documents = _context.GetRepository<Document>().GetById(documentIds);

            foreach (var requisition in requisitions)
            {
                // Same add-only merge as AddOrderDocuments, applied to each requisition.
                requisition.Documents = requisition.Documents.Union(documents, new DocumentEqualityComparer()).ToList();
            }

            _context.BulkCommit();
        }

        public IQueryable<DocumentOrderRequisitionDTO> GetByRequisitionIdDocumentsForOrderRequisition(int requisitionId)
        {
            var query = _context.GetRepository<Requisition>().GetAll()
                .Include(t => t.Documents).Where(x => x.Id == requisitionId).SingleOrDefault().Documents.Select(x => new DocumentOrderRequisitionDTO(x)
                {
                    IsRequisition = true
                }).AsQueryable();

            return query;
        }

        public int AddDocument(DocumentOrderRequisitionDTO document)
        {
            // Only name, creation date and creator are copied from the DTO; fields such as Size,
            // Active or Type keep whatever the new Document entity starts with.
            var entity = new Document
            {
                Name = document.Name,
                CreationDate = document.CreationDate,
                CreatedById = document.CreatedById
            };

            this._context.Insert(entity);
            this._context.Commit();

            // Id is read after Commit, so a key assigned when the row is saved is the one
            // returned.
            return entity.Id;
        }
        

        public IQueryable<DocumentPickerDTO> GetPickerByIds(IEnumerable<int> ids)
        {
            // ids.Contains is translated into a SQL IN list built from the whole collection; an
            // empty collection gives an empty result.
            return ProjectionPicker()(GetAll(true).Where(x => ids.Contains(x.Id)));
        }

        public IQueryable<DocumentPickerDTO> GetPickerByCaseId(int caseId)
        {
            // Runs entirely in SQL through SelectMany over the case's Documents navigation, so an
            // unknown case id yields an empty result instead of the exception thrown by the
            // Include-based methods above.
            return ProjectionPicker()(_context.GetRepository<Case>().GetAll().Where(x => x.Id == caseId).SelectMany(x => x.Documents));
        }
        public IQueryable<DocumentPickerDTO> GetPickerByOrderId(int orderId)
        {
            // Same server-side navigation as the case picker, applied to an order.
            return ProjectionPicker()(_context.GetRepository<Order>().GetAll().Where(x => x.Id == orderId).SelectMany(x => x.Documents));
        }

        /// <summary>
        /// The documents linked to the entity of type T with the given id, through its documents
        /// collection (for example Client.Documents).
        /// </summary>
        public IQueryable<DocumentPickerDTO> GetPickerByEntityId<T>(int id, System.Linq.Expressions.Expression<Func<T, IEnumerable<Document>>> documents) where T : MIVITIX.Core.Domain.Data.Entities.LISEntity
        {
            // documents is an Expression rather than a compiled delegate so that SelectMany over
            // T's collection can be translated to SQL; the LISEntity constraint supplies the Id
            // used in the filter.
            return ProjectionPicker()(_context.GetRepository<T>().GetAll().Where(x => x.Id == id).SelectMany(documents));
        }

        public IEnumerable<DocumentDTO> GetHl7ExportableDocumentsByOrderIds(IEnumerable<int> orderIds)
        {
            // The shared Split extension breaks orderIds into id collections and each collection
            // runs its own query; ToList executes all of them before returning. Only active orders
            // count, and only documents that are active and flagged AllowExportOnHl7Files. There
            // is no Distinct, so a document linked to two of the given orders comes back once per
            // order.
            return orderIds.Split().SelectMany(chunkIds =>
            {
                var query = ProjectionWithRelations()(_context.GetRepository<Order>().GetActives().Where(o => chunkIds.Contains(o.Id)).SelectMany(o => o.Documents.Where(d =>
                          d.Active && d.AllowExportOnHl7Files)));

                return query;
            }).ToList();
        }

        public IEnumerable<DocumentDTO> GetConsentDocumentsByOrderIds(IEnumerable<int> orderIds)
        {
            // Same batching and active-order filter as the HL7 export, selecting active documents
            // of Type Consent; a document shared by several of the orders is likewise returned
            // once per order.
            return orderIds.Split().SelectMany(chunkIds =>
            {
                var query = ProjectionWithRelations()(_context.GetRepository<Order>().GetActives().Where(o => chunkIds.Contains(o.Id)).SelectMany(o => o.Documents.Where(d =>
                          d.Active && d.Type == DocumentType.Consent)));

                return query;
            }).ToList();
        }

        //proyeccion de la lista del projectiozn de DTO
        public Func<IQueryable<Document>, IQueryable<DocumentDTO>> ProjectionWithRelations()
        {
            // Adds the ids of every linked order as a nested list gathered in the same query.
            // StatusFormatted is upper case here but mixed case in Projection, so the text a
            // caller sees depends on which projection produced it.
            return x => x.Select(l => new DocumentDTO
            {
                Id = l.Id,
                Active = l.Active,
                Name = l.Name,
                CreationDate = l.CreationDate,
                CreatedById = l.CreatedById,
                OrderIds = l.Orders.Select(o => o.Id).ToList(),
                CreatedLastName = l.CreatedBy.LastName,
                CreatedFirstName = l.CreatedBy.FirstName,
                StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE"
            });
        }

        //proyeccion de la lista del projectiozn de DTO
        public static Func<IQueryable<Document>, IQueryable<DocumentPickerDTO>> ProjectionPicker()
        {
            // The picker shape carries Tags and the creator's names but no order ids or status
            // text; the names come through the CreatedBy navigation inside the same SQL query.
            return x => x.Select(l => new DocumentPickerDTO
            {
                Id = l.Id,
                Active = l.Active,
                Name = l.Name,
                CreationDate = l.CreationDate,
                CreatedById = l.CreatedById,
                CreatedLastName = l.CreatedBy.LastName,
                CreatedFirstName = l.CreatedBy.FirstName,
                Tags = l.Tags,
            });
        }

        //proyeccion de la lista del projectiozn de DTO
        public Func<IQueryable<Document>, IQueryable<DocumentDTO>> Projection()
        {
            // Same fields as ProjectionWithRelations without OrderIds, and StatusFormatted is
            // written as Active or Inactive.
            return x => x.Select(l => new DocumentDTO
            {
                Id = l.Id,
                Active = l.Active,
                Name = l.Name,
                CreationDate = l.CreationDate,
                CreatedById = l.CreatedById,
                CreatedLastName = l.CreatedBy.LastName,
                CreatedFirstName = l.CreatedBy.FirstName,
                StatusFormatted = l.Active ? "Active" : "Inactive"
            });
        }


        public IList<Int32> GetOrderIds(int id)
        {
            // Starts from the document and walks its Orders navigation in SQL; an unknown document
            // id returns an empty list.
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Orders).Select(t => t.Id).ToList();
            return dto;
        }

        public int GetOrderCount(int id)
        {
            // The database computes the count, so the linked orders are never loaded.
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Orders).Count();
            return dto;
        }

        /// <summary>
        /// Makes the document's order links equal dtoOrdersIds, then adds the patients and clients
        /// of those orders to the document without removing any it already has.
        /// </summary>
        public void UpdateDocumentOrders(int id, IList<Int32> dtoOrdersIds)
        {
            var entity = GetById(id);
            DAOOrder daoRelatedObject = new DAOOrder(this._context);
            // Holds the current links whose ids are requested; these are the ones kept. Example:
            // linked {1,2,3}, requested {2,3,5}: this list holds {2,3}, the loop below removes 1,
            // idsToInsert becomes {5}, and the document ends up linked to {2,3,5}.
            var itemsToRemove = entity.Orders.Where(x => dtoOrdersIds.Contains(x.Id)).ToList();
            // Except reads entity.Orders lazily, so ToList copies the links to drop before Remove
            // changes that collection; an empty dtoOrdersIds drops every link.
            foreach (var item in entity.Orders.Except(itemsToRemove).ToList())
            {

                entity.Orders.Remove(item);
            }

            // Except is a set difference, so a duplicated id in the request is added once and ids
            // already linked are skipped.
            var idsToInsert = dtoOrdersIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.Orders.Add(item);
            }

            // The order links are committed here, before patients and clients are touched; the two
            // calls below each commit separately, so a failure in them leaves the order links
            // already saved.
            this._context.Update(entity);
            this._context.BulkCommit();

            // Built from the requested ids rather than from the entity, so it covers exactly the
            // orders asked for.
            var ordersEntity = daoRelatedObject.GetAll().Where(t => dtoOrdersIds.Contains(t.Id));

            // The anonymous projection runs in SQL and ToArray materializes it before the Tuples
            // are built, since LINQ to Entities accepts only parameterless constructors in a
            // query.
            var patientByOrders = ordersEntity.Select(t => new { t.PatientId, t.PatientClientId }).ToArray().Select(t => new Tuple<int, int>(t.PatientId, t.PatientClientId)).ToList();

            var currentPatients = GetPatientIds(id);
            // Concatenating the current patients means this step only adds: with current {10} and
            // orders for patients {10,11}, UpdateDocumentPatients receives {10,11} and removes
            // nothing.
            var newPatientIds = patientByOrders.Select(t => t.Item1).Concat(currentPatients).Distinct().ToArray();
            this.UpdateDocumentPatients(id, newPatientIds);

            var currentClients = GetClientIds(id);
            // Same add-only merge for clients, using each order's PatientClientId.
            var newClientIds = patientByOrders.Select(t => t.Item2).Concat(currentClients).Distinct().ToArray();
            this.UpdateDocumentClients(id, newClientIds);
        }


        public IList<Int32> GetQCLotIds(int id)
        {
            // Same navigation read as GetOrderIds, over the QC lots.
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.QCLots).Select(t => t.Id).ToList();
            return dto;
        }

        public int GetQCLotCount(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.QCLots).Count();
            return dto;
        }

        /// <summary>
        /// Same keep, remove and add synchronization as UpdateDocumentOrders, with new lots loaded
        /// through a DAOQCLot on the shared context; nothing else is updated afterwards.
        /// </summary>
        public void UpdateDocumentQCLots(int id, IList<Int32> dtoQCLotsIds)
        {
            var entity = GetById(id);
            DAOQCLot daoRelatedObject = new DAOQCLot(this._context);
            var itemsToRemove = entity.QCLots.Where(x => dtoQCLotsIds.Contains(x.Id)).ToList();
            foreach (var item in entity.QCLots.Except(itemsToRemove).ToList())
            {

                entity.QCLots.Remove(item);
            }

            var idsToInsert = dtoQCLotsIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.QCLots.Add(item);
            }

            this._context.Update(entity);
            this._context.BulkCommit();
        }


        public IList<Int32> GetQCControlIds(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.QCControls).Select(t => t.Id).ToList();
            return dto;
        }

        public int GetQCControlCount(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.QCControls).Count();
            return dto;
        }

        /// <summary>
        /// Same synchronization for QC controls, with a single commit at the end.
        /// </summary>
        public void UpdateDocumentQCControls(int id, IList<Int32> dtoQCControlsIds)
        {
            var entity = GetById(id);
            DAOQCControl daoRelatedObject = new DAOQCControl(this._context);
            var itemsToRemove = entity.QCControls.Where(x => dtoQCControlsIds.Contains(x.Id)).ToList();
            foreach (var item in entity.QCControls.Except(itemsToRemove).ToList())
            {

                entity.QCControls.Remove(item);
            }

            var idsToInsert = dtoQCControlsIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.QCControls.Add(item);
            }

            this._context.Update(entity);
            this._context.BulkCommit();
        }


        public IList<Int32> GetStandingOrderIds(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.StandingOrders).Select(t => t.Id).ToList();
            return dto;
        }

        public int GetStandingOrderCount(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.StandingOrders).Count();
            return dto;
        }

        /// <summary>
        /// Same synchronization for standing orders.
        /// </summary>
        public void UpdateDocumentStandingOrders(int id, IList<Int32> dtoStandingOrdersIds)
        {
            var entity = GetById(id);
            DAOStandingOrder daoRelatedObject = new DAOStandingOrder(this._context);
            var itemsToRemove = entity.StandingOrders.Where(x => dtoStandingOrdersIds.Contains(x.Id)).ToList();
            foreach (var item in entity.StandingOrders.Except(itemsToRemove).ToList())
            {

                entity.StandingOrders.Remove(item);
            }

            var idsToInsert = dtoStandingOrdersIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.StandingOrders.Add(item);
            }

            this._context.Update(entity);
            this._context.BulkCommit();
        }


        public IList<Int32> GetRequisitionIds(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Requisitions).Select(t => t.Id).ToList();
            return dto;
        }

        public int GetRequisitionCount(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Requisitions).Count();
            return dto;
        }

        /// <summary>
        /// Same synchronization for requisitions, followed by the same add-only merge of the
        /// requisitions' patients and clients into the document.
        /// </summary>
        public void UpdateDocumentRequisitions(int id, IList<Int32> dtoRequisitionsIds)
        {
            var entity = GetById(id);
            DAORequisition daoRelatedObject = new DAORequisition(this._context);
            var itemsToRemove = entity.Requisitions.Where(x => dtoRequisitionsIds.Contains(x.Id)).ToList();
            foreach (var item in entity.Requisitions.Except(itemsToRemove).ToList())
            {

                entity.Requisitions.Remove(item);
            }

            var idsToInsert = dtoRequisitionsIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.Requisitions.Add(item);
            }

            this._context.Update(entity);
            this._context.BulkCommit();

            var requisitionsEntity = daoRelatedObject.GetAll().Where(t => dtoRequisitionsIds.Contains(t.Id));

            // Materialized before the Tuples are built, for the same reason as in
            // UpdateDocumentOrders.
            var patientByRequisitions = requisitionsEntity.Select(t => new { t.PatientId, t.PatientClientId }).ToArray().Select(t => new Tuple<int, int>(t.PatientId, t.PatientClientId)).ToList();

            var currentPatients = GetPatientIds(id);
            var newPatientIds1 = patientByRequisitions.Select(t => t.Item1).Concat(currentPatients).Distinct().ToArray();
            this.UpdateDocumentPatients(id, newPatientIds1);

            var currentClients = GetClientIds(id);
            var newClientIds = patientByRequisitions.Select(t => t.Item2).Concat(currentClients).Distinct().ToArray();
            this.UpdateDocumentClients(id, newClientIds);
        }

        public IList<Int32> GetCaseIds(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Cases).Select(t => t.Id).ToList();
            return dto;
        }

        public int GetCaseCount(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Cases).Count();
            return dto;
        }

        /// <summary>
        /// Same synchronization for cases.
        /// </summary>
        public void UpdateDocumentCases(int id, IList<Int32> dtoCasesIds)
        {
            var entity = GetById(id);
            DAOCase daoRelatedObject = new DAOCase(this._context);
            var itemsToRemove = entity.Cases.Where(x => dtoCasesIds.Contains(x.Id)).ToList();
            foreach (var item in entity.Cases.Except(itemsToRemove).ToList())
            {

                entity.Cases.Remove(item);
            }

            var idsToInsert = dtoCasesIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.Cases.Add(item);
            }

            this._context.Update(entity);
            this._context.BulkCommit();
        }

        public IList<Int32> GetClientIds(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Clients).Select(t => t.Id).ToList();
            return dto;
        }

        public int GetClientCount(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Clients).Count();
            return dto;
        }

        /// <summary>
        /// The order and requisition updates call this with a merged id list; called directly, it
        /// sets the client links to exactly dtoClientsIds and so can remove clients.
        /// </summary>
        public void UpdateDocumentClients(int id, IList<Int32> dtoClientsIds)
        {
            var entity = GetById(id);
            DAOClient daoRelatedObject = new DAOClient(this._context);
            var itemsToRemove = entity.Clients.Where(x => dtoClientsIds.Contains(x.Id)).ToList();
            foreach (var item in entity.Clients.Except(itemsToRemove).ToList())
            {

                entity.Clients.Remove(item);
            }

            var idsToInsert = dtoClientsIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.Clients.Add(item);
            }

            this._context.Update(entity);
            this._context.BulkCommit();
        }

        public IList<Int32> GetPatientIds(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Patients).Select(t => t.Id).ToList();
            return dto;
        }

        public int GetPatientCount(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Patients).Count();
            return dto;
        }

        /// <summary>
        /// Same as UpdateDocumentClients for patients: a direct call can remove patient links,
        /// while the merged calls from the order and requisition updates only add.
        /// </summary>
        public void UpdateDocumentPatients(int id, IList<Int32> dtoPatientsIds)
        {
            var entity = GetById(id);
            DAOPatient daoRelatedObject = new DAOPatient(this._context);
            var itemsToRemove = entity.Patients.Where(x => dtoPatientsIds.Contains(x.Id)).ToList();
            foreach (var item in entity.Patients.Except(itemsToRemove).ToList())
            {

                entity.Patients.Remove(item);
            }

            var idsToInsert = dtoPatientsIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.Patients.Add(item);
            }

            this._context.Update(entity);
            this._context.BulkCommit();
        }

        public IEnumerable<Tuple<int, int>> GetRequisitionTestIds(int id)
        {
            // Pairs each linked requisition test with its requisition. The anonymous type is
            // materialized first and the Tuples are built in memory, with Item1 the RequisitionId
            // and Item2 the test Id.
            var query = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.RequisitionTests).Select(t => new
            {
                t.RequisitionId,
                t.Id
            }).ToList();

            // Left lazy, so each enumeration builds fresh Tuple objects from the materialized
            // list.
            return query.Select(t => new Tuple<int, int>(t.RequisitionId, t.Id));
        }

        public int GetRequisitionTestCount(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.RequisitionTests).Count();
            return dto;
        }

        public void UpdateDocumentRequisitionTests(int id, IList<Int32> dtoRequisitionTestsIds)
        {
            var entity = GetById(id);
            DAORequisitionTest daoRelatedObject = new DAORequisitionTest(this._context);
            var itemsToRemove = entity.RequisitionTests.Where(x => dtoRequisitionTestsIds.Contains(x.Id)).ToList();
            foreach (var item in entity.RequisitionTests.Except(itemsToRemove).ToList())
            {

                entity.RequisitionTests.Remove(item);
            }

            var idsToInsert = dtoRequisitionTestsIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.RequisitionTests.Add(item);
            }

            this._context.Update(entity);
            this._context.BulkCommit();
        }

        public IEnumerable<Tuple<int, int>> GetM2MOrderTestIds(int id)
        {
            var query = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.OrderTests).Select(t => new
            {
                t.OrderId,
                t.Id
            }).ToList();

            // Item1 is the OrderId and Item2 the order-test Id; unlike GetRequisitionTestIds, the
            // Tuples are materialized with ToList.
            return query.Select(t => new Tuple<int, int>(t.OrderId, t.Id)).ToList();
        }

        public int GetM2MOrderTestCount(int id)
        {
            var dto = GetAll(false).Where(t => t.Id == id).SelectMany(t => t.OrderTests).Count();
            return dto;
        }

        /// <summary>
        /// Same synchronization for order tests, loading new ones straight from the M2MOrderTest
        /// repository instead of through a DAO.
        /// </summary>
        public void UpdateDocumentM2MOrderTests(int id, IList<Int32> dtoM2MOrderTestsIds)
        {
            var entity = GetById(id);
            var daoRelatedObject = _context.GetRepository<M2MOrderTest>();
            var itemsToRemove = entity.OrderTests.Where(x => dtoM2MOrderTestsIds.Contains(x.Id)).ToList();
            foreach (var item in entity.OrderTests.Except(itemsToRemove).ToList())
            {

                entity.OrderTests.Remove(item);
            }

            var idsToInsert = dtoM2MOrderTestsIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.OrderTests.Add(item);
            }

            _context.Update(entity);
            _context.BulkCommit();
        }
        public IEnumerable<DocumentInternalComment> GetInternalComments(int id)
        {
            // Loads the document and sorts its comments in memory by Date, oldest first; the
            // database does not do the ordering.
            return GetById(id).InternalComments.OrderBy(t => t.Date);
        }

        public void UpdateInternalComments(int id, List<DocumentInternalComment> internalComments)
        {
            Document entity = GetById(id);
            // Append-only: existing comments are never removed or matched, so passing the same
            // list twice stores every comment twice.
            foreach (var item in internalComments)
            {
                // A new instance is built for each comment and Id is not copied, so each one is
                // added as a new comment instead of attaching the caller's object.
                DocumentInternalComment i = new DocumentInternalComment
                {
                    Date = item.Date,
                    EmployeeId = item.EmployeeId,
                    Origin = item.Origin,
                    OtherUser = item.OtherUser,
                    DocumentId = item.DocumentId,
                    Text = item.Text
                };
                entity.InternalComments.Add(i);
            }
            // Saving is left to the base Update; unlike the link updates, this method calls no
            // BulkCommit.
            Update(entity);
        }

        //Este método está pensado para ser llamado una sola vez al crear el documento. Luego hay que actualizar manualmente
        //las tablas intermedias y los cambios se guardarán en la base de datos. Si este método se llama 2 o más veces en un mismo DAO se van a producir problemas
        //y la interfaz quedará inconsistente
        public void UpdateDocumentM2MOrderTests(IEnumerable<OrderTestDocumentDTO> orderTestDocuments)
        {
            // Listed once because it is scanned repeatedly below; each entry names an order test
            // and the full set of document ids that test should end up with.
            var orderTestDocumentsList = orderTestDocuments.ToList();
            // Order tests and documents are loaded up front in id batches from the shared Split
            // extension, so the loop works on in-memory entities and finds documents by id without
            // further queries.
            var orderTests = orderTestDocumentsList.Select(x => x.OrderTestId).Distinct().Split()
                .SelectMany(chunkIds => _context.GetRepository<M2MOrderTest>().GetAll().Where(x => chunkIds.Contains(x.Id))).ToList();

            var documents = orderTestDocumentsList.SelectMany(x => x.Documents).Distinct().Split()
                .SelectMany(chunkIds => _context.GetRepository<Document>().GetAll().Where(x => chunkIds.Contains(x.Id))).ToList();

            foreach (var entity in orderTests)
            {
                // Ids of the loaded order tests that share this test's order; only tests named in
                // the input can appear here.
                var orderTestsForOrder = orderTests
                    .Where(x => x.OrderId == entity.OrderId)
                    .Select(x => x.Id).ToList();

                // SingleOrDefault allows at most one input entry per OrderTestId; two entries for
                // the same test throw InvalidOperationException.
                var dtoEntry = orderTestDocumentsList.SingleOrDefault(x => x.OrderTestId == entity.Id);

                if (dtoEntry != null)
                {
                    // Union of the documents requested by every input test of this order, used to
                    // decide whether the order itself keeps a document.
                    var documentIds = orderTestDocumentsList.Where(x => orderTestsForOrder.Contains(x.OrderTestId)).SelectMany(x => x.Documents).Distinct()
                        .ToList();

                    // Documents the entry no longer lists are unlinked from the test; the list is
                    // copied first because the loop body modifies that collection.
                    foreach (var document in entity.Documents.Where(x => !dtoEntry.Documents.Contains(x.Id)).ToList())
                    {
                        entity.Documents.Remove(document);

                        var orderDocumentDelete = entity.Order.Documents.SingleOrDefault(x => x.Id == document.Id);

                        // The order keeps a document while any input test of the same order still
                        // requests it. Example: order 7 with tests A {1} and B {1,2}; if A drops
                        // 3, the order drops 3 as well, but if B still listed 3 the order would
                        // keep it. Tests of the order that are not in the input are not consulted.
                        if (orderDocumentDelete != null && documentIds.All(docId => orderDocumentDelete.Id != docId))
                        {
                            entity.Order.Documents.Remove(orderDocumentDelete);
                        }
                    }

                    // Ids requested for this test that it does not hold yet; the entities come
                    // from the preloaded documents.
                    var documentIdsInsert = dtoEntry.Documents.Except(entity.Documents.Select(d => d.Id)).ToList();

                    foreach (var insertId in documentIdsInsert)
                    {
                        var documentInserted = documents.SingleOrDefault(d => d.Id == insertId);

                        entity.Documents.Add(documentInserted);

                        // The order is linked to the document as well, once, if it does not
                        // already hold it.
                        if (entity.Order.Documents.All(d => d.Id != insertId))
                        {
                            entity.Order.Documents.Add(documentInserted);
                        }
                    }
                }
            }

            // All test-level and order-level link changes are saved in this single BulkCommit.
            _context.BulkCommit();
        }

        /// <summary>
        /// Makes the document's requisition links equal the requisitions that own the given
        /// requisition tests; unlike UpdateDocumentRequisitions, patients and clients are not
        /// touched.
        /// </summary>
        public void UpdateDocumentRequisitionsByRequisitionTests(int id, IEnumerable<int> requisitionTestIds)
        {
            var entity = GetById(id);
            var daoRelatedObject = _context.GetRepository<Requisition>();

            // Maps each test id to its RequisitionId in batches; several tests of one requisition
            // give repeated ids, which the set difference below collapses. An empty input removes
            // every requisition link.
            var requisitionIds = requisitionTestIds.Split().SelectMany(chunkIds => _context.GetRepository<RequisitionTest>().GetAll(true).Where(x => chunkIds.Contains(x.Id)).Select(x => x.RequisitionId)).ToList();

            var itemsToRemove = entity.Requisitions.Where(x => requisitionIds.Contains(x.Id)).ToList();
            foreach (var item in entity.Requisitions.Except(itemsToRemove).ToList())
            {

                entity.Requisitions.Remove(item);
            }

            var idsToInsert = requisitionIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.Requisitions.Add(item);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Order-side counterpart: the order links become the orders that own the given order
        /// tests, with the same batching and handling of repeated ids.
        /// </summary>
        public void UpdateDocumentOrdersByM2MOrderTests(int id, IEnumerable<int> dtoM2MOrderTestsIds)
        {
            var entity = GetById(id);
            var daoRelatedObject = _context.GetRepository<Order>();

            var orderIds = dtoM2MOrderTestsIds.Split().SelectMany(chunkIds => _context.GetRepository<M2MOrderTest>().GetAll(true).Where(x => chunkIds.Contains(x.Id)).Select(x => x.OrderId)).ToList();

            var itemsToRemove = entity.Orders.Where(x => orderIds.Contains(x.Id)).ToList();
            foreach (var item in entity.Orders.Except(itemsToRemove).ToList())
            {

                entity.Orders.Remove(item);
            }

            var idsToInsert = orderIds.Except(itemsToRemove.Select(x => x.Id)).ToList();
            foreach (var item in daoRelatedObject.GetById(idsToInsert).ToList())
            {
                entity.Orders.Add(item);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Captures, for every test of the requisition, the ids of its documents at this moment;
        /// ToList fixes the values so later edits to the tests leave the snapshot unchanged. It
        /// must be taken before the test links change, or documents removed from tests will not be
        /// in it and will not be pruned.
        /// </summary>
        public IEnumerable<RequisitionTestDocumentDTO> GetRequisitionTestDocumentsSnapshot(int requisitionId)
        {
            return _context.GetRepository<RequisitionTest>().GetAll(true)
                .Where(x => x.RequisitionId == requisitionId).Select(x => new RequisitionTestDocumentDTO
                {
                    RequisitionTestId = x.Id,
                    Documents = x.Documents.Select(d => d.Id).ToList()
                }).ToList();
        }

        /// <summary>
        /// Order-test counterpart of the requisition snapshot, meant for
        /// UpdateOrderTestDocumentsUsingSnapshot.
        /// </summary>
        public IEnumerable<OrderTestDocumentDTO> GetOrderTestDocumentsSnapshot(int orderId)
        {
            return _context.GetRepository<M2MOrderTest>().GetAll(true)
                .Where(x => x.OrderId == orderId).Select(x => new OrderTestDocumentDTO
                {
                    OrderTestId = x.Id,
                    Documents = x.Documents.Select(d => d.Id).ToList()
                }).ToList();
        }

        public void UpdateRequisitionTestDocumentsUsingSnapshot(int requisitionId,
            IEnumerable<RequisitionTestDocumentDTO> snapshot)
        {
            // Reconciles the requisition's own documents with its tests: documents that the
            // snapshot shows came from a test and that no current test holds are removed,
            // documents attached only to the requisition are kept, and every document on a current
            // test is added.
            var requisitionEntity = _context.GetRepository<Requisition>().GetById(requisitionId);
            var snapshotList = snapshot.ToList();
            var toDeleteIds = new List<int>();

            foreach (var requisitionDocument in requisitionEntity.Documents)
            {
                bool isInSnapshot = snapshotList.Any(s => s.Documents.Contains(requisitionDocument.Id));
                bool isInTest = requisitionEntity.Tests.Any(t => t.Documents.Any(td => requisitionDocument.Id == td.Id));

                // Example: the snapshot has test1 {4} and test2 {5}, the requisition holds
                // {4,5,9}, and the tests now hold {4,6} and {}. Document 4 is still on a test and
                // stays; 5 came from a test and is now on none, so it is removed; 9 was never in
                // the snapshot and stays. The loop below adds 6, giving {4,9,6}.
                if (isInSnapshot && isInTest == false)
                {
                    toDeleteIds.Add(requisitionDocument.Id);
                }
            }

            // Removal runs as a separate pass over a copied list, since removing from Documents
            // during the loop above, which enumerates it, would throw.
            foreach (var document in requisitionEntity.Documents.Where(x => toDeleteIds.Distinct().Contains(x.Id)).ToList())
            {
                requisitionEntity.Documents.Remove(document);
            }

            foreach (var requisitionTestDocument in requisitionEntity.Tests.SelectMany(rt => rt.Documents).Distinct().ToList())
            {
                // The All check adds each missing document only once, even when several tests
                // share it.
                if (requisitionEntity.Documents.All(d => d.Id != requisitionTestDocument.Id))
                {
                    requisitionEntity.Documents.Add(requisitionTestDocument);
                }
            }

            _context.BulkCommit();
        }

        public void UpdateOrderTestDocumentsUsingSnapshot(int orderId,
            IEnumerable<OrderTestDocumentDTO> snapshot)
        {
            // Same reconciliation as the requisition version, applied to an order's documents and
            // tests with a snapshot from GetOrderTestDocumentsSnapshot.
            var orderEntity = _context.GetRepository<Order>().GetById(orderId);
            var snapshotList = snapshot.ToList();
            var toDeleteIds = new List<int>();

            foreach (var orderDocument in orderEntity.Documents)
            {
                bool isInSnapshot = snapshotList.Any(s => s.Documents.Contains(orderDocument.Id));
                bool isInTest = orderEntity.Tests.Any(t => t.Documents.Any(td => orderDocument.Id == td.Id));

                if (isInSnapshot && isInTest == false)
                {
                    toDeleteIds.Add(orderDocument.Id);
                }
            }

            // Removal is done over a copied list for the same reason as in the requisition
            // version.
            foreach (var document in orderEntity.Documents.Where(x => toDeleteIds.Distinct().Contains(x.Id)).ToList())
            {
                orderEntity.Documents.Remove(document);
            }

            foreach (var orderTestDocument in orderEntity.Tests.SelectMany(rt => rt.Documents).Distinct().ToList())
            {
                if (orderEntity.Documents.All(d => d.Id != orderTestDocument.Id))
                {
                    orderEntity.Documents.Add(orderTestDocument);
                }
            }

            _context.BulkCommit();
        }
    }
}
