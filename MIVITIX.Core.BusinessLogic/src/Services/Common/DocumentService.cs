/*
 * Exposes document queries and updates, handing almost every call to one document DAO that is
 * created per instance, either from a connection string and SQL configuration or from an existing
 * unit of work. Most methods return deferred IQueryable results, so the id-list filter and the
 * unions built by the merge helper are composed onto the DAO's queries and run only when the
 * caller enumerates them. Apart from combining queries, the class does file work itself: it builds
 * storage paths from a document's name and creation time, and reads a document's bytes from the
 * first readable candidate path.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Services.Documents;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Common
{
    public class DocumentService : IDocumentService
    {
        /// <summary>
        /// Set by both constructors; the merge, file-reading and path helpers work without it.
        /// </summary>
        private readonly IDAODocument _dao;

        public DocumentService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAODocument(connectionString, configuration);
        }

        public DocumentService(IUnitOfWork context)
        {
            // The cast uses as, so a unit of work that is not an EfUnitOfWork reaches the DAO as
            // null instead of raising an InvalidCastException here.
            _dao = new DAODocument(context as EfUnitOfWork);
        }

        /// <summary>
        /// The service owns its DAO, including one built over a caller's unit of work, so disposing
        /// the service disposes that DAO too.
        /// </summary>
        public void Dispose()
        {
            _dao?.Dispose();
        }

        public DocumentOrderRequisitionDTO GetByIdDocumentForOrderRequisition(int id)
        {
            return _dao.GetByIdDocumentForOrderRequisition(id);
        }

        public IQueryable<DocumentOrderRequisitionDTO> GetByOrderIdDocumentsForOrderRequisition(int orderId) 
            => _dao.GetByOrderIdDocumentsForOrderRequisition(orderId);

        public IQueryable<DocumentOrderRequisitionDTO> GetByRequisitionIdDocumentsForOrderRequisition(
            int requisitionId) 
            => _dao.GetByRequisitionIdDocumentsForOrderRequisition(requisitionId);

        public IQueryable<DocumentOrderRequisitionDTO> GetByPatientIdDocumentsForOrderRequisition(int patientId)
            => _dao.GetByPatientIdDocumentsForOrderRequisition(patientId);

        /// <summary>
        /// The id filter is added to the full document query, so it becomes part of the query the
        /// DAO's provider runs, and listId is read when the result is enumerated, not when this
        /// method returns.
        /// </summary>
        public IQueryable<DocumentOrderRequisitionDTO> GetDocumentsForOrderRequisitionByIdList(IEnumerable<int> listId) => _dao.GetAllDocumentsForOrderRequisition().Where(x => listId.Contains(x.Id));

        public DocumentOrderRequisitionDTO GetByName(string name) => _dao.GetByName(name);

        public IQueryable<Document> GetAllActiveEntities() => _dao.GetActives();

        public IQueryable<Document> GetAllEntities() => _dao.GetAll();

        public Document GetById(int id) => _dao.GetById(id);

        /// <summary>
        /// Each positive id adds one DAO query, and the queries are unioned; ids of zero or less
        /// are skipped. With orderId 5 and patientId 7, the result is the documents of order 5
        /// united with those of patient 7. If no id is positive, the method returns null, not an
        /// empty query.
        /// </summary>
        public IQueryable<DocumentOrderRequisitionDTO> GetDocumentsForOrderRequisition(int orderId = 0, int requisitionId = 0, int patientId = 0)
        {
            IQueryable<DocumentOrderRequisitionDTO> result = null;
            if (orderId > 0)
                result = Merge(result, _dao.GetByOrderIdDocumentsForOrderRequisition(orderId));
            if (requisitionId > 0)
                result = Merge(result, _dao.GetByRequisitionIdDocumentsForOrderRequisition(requisitionId));
            if (patientId > 0)
                result = Merge(result, _dao.GetByPatientIdDocumentsForOrderRequisition(patientId));
            
            return result;
        }

        /// <summary>
        /// This explicit interface implementation is reachable only through an IDocumentService
        /// reference, and lets callers combine their own queries by the same rule.
        /// </summary>
        IQueryable<DocumentOrderRequisitionDTO> IDocumentService.Merge(
            IQueryable<DocumentOrderRequisitionDTO> result, IQueryable<DocumentOrderRequisitionDTO> newQueryable)
            => Merge(result, newQueryable);

        /// <summary>
        /// A null result marks the first query in a chain, so that query is returned as is. Later
        /// queries are joined with Union, a set operation, so what counts as a duplicate depends on
        /// the query provider.
        /// </summary>
        private IQueryable<DocumentOrderRequisitionDTO> Merge(IQueryable<DocumentOrderRequisitionDTO> result, IQueryable<DocumentOrderRequisitionDTO> newQueryable)
        {
            if (result == null)
                return newQueryable;

            return result.Union(newQueryable);
        }

        public IEnumerable<int> FilterDocuments(IEnumerable<int> documents, DocumentType type)
            => _dao.FilterDocuments(documents, type);

        public int AddDocument(DocumentOrderRequisitionDTO document)
            => _dao.AddDocument(document);

        public void AddOrderDocuments(List<int> orderIds, List<int> documentIds)
            => _dao.AddOrderDocuments(orderIds, documentIds);

        public void AddRequisitionDocuments(List<int> requisitionIds, List<int> documentIds)
            => _dao.AddRequisitionDocuments(requisitionIds, documentIds);

        public IQueryable<DocumentPickerDTO> GetPickerByIds(IEnumerable<int> ids) => _dao?.GetPickerByIds(ids);

        public IQueryable<DocumentPickerDTO> GetPickerByCaseId(int caseId) => _dao?.GetPickerByCaseId(caseId);

        public IQueryable<DocumentPickerDTO> GetPickerByOrderId(int orderId) => _dao?.GetPickerByOrderId(orderId);

        /// <summary>
        /// The expression selects entity type T's document collection, where T must derive from
        /// LISEntity, and it goes to the DAO unchanged.
        /// </summary>
        public IQueryable<DocumentPickerDTO> GetPickerByEntityId<T>(int id, global::System.Linq.Expressions.Expression<Func<T, IEnumerable<Document>>> documents) where T : Domain.Data.Entities.LISEntity => _dao.GetPickerByEntityId(id, documents);

        /// <summary>
        /// Returns a function that turns a Document query into a DocumentDTO query; GetAll and
        /// GetActives below apply it.
        /// </summary>
        public Func<IQueryable<Document>, IQueryable<DocumentDTO>> Projection() => _dao.Projection();

        /// <summary>
        /// Each linked kind (QC lots, QC controls, standing orders, requisitions, cases, clients,
        /// patients, requisition tests, M2M order tests, orders) has a getter for linked ids, an
        /// update that takes the document id and a list of ids, and a count, all forwarded to the
        /// DAO.
        /// </summary>
        public IList<int> GetQCLotIds(int id) => _dao.GetQCLotIds(id);

        public void UpdateDocumentQCLots(int id, IList<int> dtoQCLotsIds) => _dao.UpdateDocumentQCLots(id, dtoQCLotsIds);

        public int GetQCLotCount(int id) => _dao.GetQCLotCount(id);

        public IList<int> GetQCControlIds(int id) => _dao.GetQCControlIds(id);

        public void UpdateDocumentQCControls(int id, IList<int> dtoQCControlsIds) => _dao.UpdateDocumentQCControls(id, dtoQCControlsIds);

        public int GetQCControlCount(int id) => _dao.GetQCControlCount(id);

        public IList<int> GetStandingOrderIds(int id) => _dao.GetStandingOrderIds(id);

        public void UpdateDocumentStandingOrders(int id, IList<int> dtoStandingOrdersIds) => _dao.UpdateDocumentStandingOrders(id, dtoStandingOrdersIds);

        public int GetStandingOrderCount(int id) => _dao.GetStandingOrderCount(id);

        public IList<int> GetRequisitionIds(int id) => _dao.GetRequisitionIds(id);

        public void UpdateDocumentRequisitions(int id, IList<int> dtoRequisitionsIds) => _dao.UpdateDocumentRequisitions(id, dtoRequisitionsIds);

        public int GetRequisitionCount(int id) => _dao.GetRequisitionCount(id);

        public IList<int> GetCaseIds(int id) => _dao.GetCaseIds(id);

        public void UpdateDocumentCases(int id, IList<int> dtoCasesIds) => _dao.UpdateDocumentCases(id, dtoCasesIds);

        public int GetCaseCount(int id) => _dao.GetCaseCount(id);

        public IList<int> GetClientIds(int id) => _dao.GetClientIds(id);

        public void UpdateDocumentClients(int id, IList<int> dtoClientsIds) => _dao.UpdateDocumentClients(id, dtoClientsIds);

        public int GetClientCount(int id) => _dao.GetClientCount(id);

        public IList<int> GetPatientIds(int id) => _dao.GetPatientIds(id);

        public void UpdateDocumentPatients(int id, IList<int> dtoPatientsIds) => _dao.UpdateDocumentPatients(id, dtoPatientsIds);

        public int GetPatientCount(int id) => _dao.GetPatientCount(id);

        /// <summary>
        /// Test links come back as pairs of ints, while the matching update takes a flat list of
        /// ints.
        /// </summary>
        public IEnumerable<Tuple<int, int>> GetRequisitionTestIds(int id) => _dao.GetRequisitionTestIds(id);

        public void UpdateDocumentRequisitionTests(int id, IList<int> dtoRequisitionTestsIds) => _dao.UpdateDocumentRequisitionTests(id, dtoRequisitionTestsIds);

        public int GetRequisitionTestCount(int id) => _dao.GetRequisitionTestCount(id);

        public IEnumerable<Tuple<int, int>> GetM2MOrderTestIds(int id) => _dao.GetM2MOrderTestIds(id);

        public void UpdateDocumentM2MOrderTests(int id, IList<int> dtoM2MOrderTestsIds) => _dao.UpdateDocumentM2MOrderTests(id, dtoM2MOrderTestsIds);

        public int GetM2MOrderTestCount(int id) => _dao.GetM2MOrderTestCount(id);

        public IList<int> GetOrderIds(int id) => _dao.GetOrderIds(id);

        public int GetOrderCount(int id) => _dao.GetOrderCount(id);

        public void UpdateDocumentOrders(int id, IList<int> dtoOrdersIds) => _dao.UpdateDocumentOrders(id, dtoOrdersIds);

        public void UpdateDocumentM2MOrderTests(IEnumerable<OrderTestDocumentDTO> orderTestDocuments) =>
            _dao.UpdateDocumentM2MOrderTests(orderTestDocuments);

        /// <summary>
        /// The snapshot getters read one requisition's or order's test-document links as DTOs, and
        /// the UsingSnapshot updates hand such a collection back for that same requisition or
        /// order.
        /// </summary>
        public IEnumerable<RequisitionTestDocumentDTO> GetRequisitionTestDocumentsSnapshot(int requisitionId) =>
            _dao.GetRequisitionTestDocumentsSnapshot(requisitionId);

        public IEnumerable<OrderTestDocumentDTO> GetOrderTestDocumentsSnapshot(int orderId) =>
            _dao.GetOrderTestDocumentsSnapshot(orderId);

        public void UpdateRequisitionTestDocumentsUsingSnapshot(int requisitionId,
            IEnumerable<RequisitionTestDocumentDTO> snapshot) =>
            _dao.UpdateRequisitionTestDocumentsUsingSnapshot(requisitionId, snapshot);

        public void UpdateOrderTestDocumentsUsingSnapshot(int orderId, IEnumerable<OrderTestDocumentDTO> snapshot) =>
            _dao.UpdateOrderTestDocumentsUsingSnapshot(orderId, snapshot);

        public IEnumerable<DocumentInternalComment> GetInternalComments(int id) => _dao.GetInternalComments(id);

        public void UpdateInternalComments(int value, List<DocumentInternalComment> internalComments) =>
            _dao.UpdateInternalComments(value, internalComments);

        public IEnumerable<DocumentDTO> GetHl7ExportableDocumentsByOrderIds(IEnumerable<int> orderIds) =>
            _dao.GetHl7ExportableDocumentsByOrderIds(orderIds);

        public IEnumerable<DocumentDTO> GetConsentDocumentsByOrderIds(IEnumerable<int> orderIds) =>
            _dao.GetConsentDocumentsByOrderIds(orderIds);

        /// <summary>
        /// Tries the paths in order and stops at the first file that exists and reads without an
        /// exception; it sets Filename and Content and returns true. Exceptions are swallowed and
        /// the next path is tried. Because Filename is set before the read, a failed read can leave
        /// Filename changed while Content stays as it was. An empty list returns false.
        /// </summary>
        public bool GetDocumentContent(IEnumerable<string> paths, DocumentDTO document)
        {
            foreach (var path in paths)
            {
                if (global::System.IO.File.Exists(path))
                {
                    try
                    {
                        document.Filename = global::System.IO.Path.GetFileName(path);
                        document.Content = global::System.IO.File.ReadAllBytes(path);
                        return true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A null documentSettingPath becomes an empty string, so the result is then just the
        /// formatted name.
        /// </summary>
        public static string PathWithDatetime(DocumentDTO document, string documentSettingPath)
        {
            return global::System.IO.Path.Combine(documentSettingPath ?? "", GetDocumentFormattedName(document));
        }

        /// <summary>
        /// Inserts the creation time before the extension as month-day-year and hours, minutes and
        /// seconds, with no zero padding and the hour from 0 to 23. For example, report.pdf becomes
        /// report (M-D-YYYY Hh Mm Ss).pdf, and a name without an extension has nothing after the
        /// closing parenthesis.
        /// </summary>
        private static string GetDocumentFormattedName(DocumentDTO document)
        {
            var extension = global::System.IO.Path.GetExtension(document.Name);
            var fileName = global::System.IO.Path.GetFileNameWithoutExtension(document.Name);
            return $"{fileName} ({document.CreationDate.Month}-{document.CreationDate.Day}-{document.CreationDate.Year} {document.CreationDate.Hour}h {document.CreationDate.Minute}m {document.CreationDate.Second}s){extension}";
        }

        /// <summary>
        /// Uses the stored name unchanged; as with Path.Combine generally, a rooted Name replaces
        /// the setting path instead of being appended to it.
        /// </summary>
        public static string BasicPath(DocumentDTO document, string documentSettingPath)
        {
            return global::System.IO.Path.Combine(documentSettingPath ?? "", document.Name);
        }

        /// <summary>
        /// Unlike GetAllEntities and GetAllActiveEntities, which return Document entities, these
        /// return the DAO's queries passed through Projection as DocumentDTO queries.
        /// </summary>
        public IQueryable<DocumentDTO> GetAll()
        {
            var projection = Projection();
            return projection(_dao.GetAll());
        }

        public IQueryable<DocumentDTO> GetActives()
        {
            var projection = Projection();
            return projection(_dao.GetActives());
        }
    }
}
