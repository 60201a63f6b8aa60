/*
 * Declares the disposable document service. It looks up document entities and order-requisition
 * DTOs by order, requisition, patient, name or id list, and it adds documents and links them to
 * orders and requisitions. For each kind of related record it offers three matching methods that
 * read the linked ids, update them and count them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    /// <summary>
    /// Represents the interface to be implemented by the Document services.
    /// </summary>
    /// <seealso cref="T:System.IDisposable" />
    public interface IDocumentService : IService<DocumentDTO>, IDisposable
    {
        DocumentOrderRequisitionDTO GetByIdDocumentForOrderRequisition(int id);

        /// <summary>
        /// These lookups return IQueryable, so their results can still be composed and can be
        /// combined with Merge below.
        /// </summary>
        IQueryable<DocumentOrderRequisitionDTO> GetByOrderIdDocumentsForOrderRequisition(int orderId);

        IQueryable<DocumentOrderRequisitionDTO> GetByRequisitionIdDocumentsForOrderRequisition(int requisitionId);

        IQueryable<DocumentOrderRequisitionDTO> GetByPatientIdDocumentsForOrderRequisition(int patientId);

        IQueryable<DocumentOrderRequisitionDTO> GetDocumentsForOrderRequisitionByIdList(IEnumerable<int> listId);

        DocumentOrderRequisitionDTO GetByName(string name);

        /// <summary>
        /// Gets all active entities.
        /// </summary>
        IQueryable<Document> GetAllActiveEntities();

        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<Document> GetAllEntities();

        /// <summary>
        /// Gets the document by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        Document GetById(int id);

        /// <summary>
        /// All three ids default to 0, so a call such as GetDocumentsForOrderRequisition(orderId:
        /// 5) leaves requisitionId and patientId at 0.
        /// </summary>
        IQueryable<DocumentOrderRequisitionDTO> GetDocumentsForOrderRequisition(int orderId = 0, int requisitionId = 0, int patientId = 0);

        /// <summary>
        /// Merges the data between queryables.
        /// </summary>
        /// <param name="result">First Query.</param>
        /// <param name="newQueryable">Second Query.</param>
        IQueryable<DocumentOrderRequisitionDTO> Merge(IQueryable<DocumentOrderRequisitionDTO> result,
            IQueryable<DocumentOrderRequisitionDTO> newQueryable);

        
        /// <summary>
        /// Filter a list of documents by document type.
        /// </summary>
        IEnumerable<int> FilterDocuments(IEnumerable<int> documents, DocumentType type);

        /// <summary>
        /// Takes the order-requisition DTO form rather than DocumentDTO and returns an int.
        /// </summary>
        new int AddDocument(DocumentOrderRequisitionDTO document);

        /// <summary>
        /// Takes one list of order ids and one list of document ids, and the requisition variant
        /// below takes the same shape.
        /// </summary>
        void AddOrderDocuments(List<int> orderIds, List<int> documentIds );

        void AddRequisitionDocuments(List<int> requisitionIds, List<int> documentIds);

        /// <summary>
        /// Picker DTOs can be fetched by explicit document ids, by case id or by order id.
        /// </summary>
        new IQueryable<DocumentPickerDTO> GetPickerByIds(IEnumerable<int> ids);

        IQueryable<DocumentPickerDTO> GetPickerByCaseId(int caseId);

        IQueryable<DocumentPickerDTO> GetPickerByOrderId(int orderId);

        new Func<IQueryable<Document>, IQueryable<DocumentDTO>> Projection();

        /// <summary>
        /// From here on, each related kind has a reader of linked ids, an updater that takes the
        /// document id and the new id list, and a counter, so a new kind should get all three.
        /// </summary>
        IList<int> GetQCLotIds(int id);

        void UpdateDocumentQCLots(int id, IList<int> dtoQCLotsIds);

        int GetQCLotCount(int id);

        IList<int> GetQCControlIds(int id);

        void UpdateDocumentQCControls(int id, IList<int> dtoQCControlsIds);

        int GetQCControlCount(int id);

        IList<int> GetStandingOrderIds(int id);

        void UpdateDocumentStandingOrders(int id, IList<int> dtoStandingOrdersIds);

        int GetStandingOrderCount(int id);

        IList<int> GetRequisitionIds(int id);

        void UpdateDocumentRequisitions(int id, IList<int> dtoRequisitionsIds);

        int GetRequisitionCount(int id);

        IList<int> GetCaseIds(int id);

        void UpdateDocumentCases(int id, IList<int> dtoCasesIds);

        int GetCaseCount(int id);

        IList<int> GetClientIds(int id);

        void UpdateDocumentClients(int id, IList<int> dtoClientsIds);

        int GetClientCount(int id);

        IList<int> GetPatientIds(int id);

        void UpdateDocumentPatients(int id, IList<int> dtoPatientsIds);

        int GetPatientCount(int id);

        /// <summary>
        /// Requisition tests and order tests return pairs of ints instead of single ids, but their
        /// updaters still take a flat id list.
        /// </summary>
        IEnumerable<Tuple<int, int>> GetRequisitionTestIds(int id);

        void UpdateDocumentRequisitionTests(int id, IList<int> dtoRequisitionTestsIds);

        int GetRequisitionTestCount(int id);

        IEnumerable<Tuple<int, int>> GetM2MOrderTestIds(int id);

        void UpdateDocumentM2MOrderTests(int id, IList<int> dtoM2MOrderTestsIds);

        int GetM2MOrderTestCount(int id);

        IList<int> GetOrderIds(int id);

        int GetOrderCount(int id);

        void UpdateDocumentOrders(int id, IList<int> dtoOrdersIds);

        /// <summary>
        /// Overload that takes order-test-document DTOs instead of a document id and an id list.
        /// </summary>
        void UpdateDocumentM2MOrderTests(IEnumerable<OrderTestDocumentDTO> orderTestDocuments);
        /// <summary>
        /// Internal comments are returned as entities, not DTOs.
        /// </summary>
        IEnumerable<DocumentInternalComment> GetInternalComments(int id);
        /// <summary>
        /// Takes the int value first, then the full list of internal comment entities.
        /// </summary>
        void UpdateInternalComments(int value, List<DocumentInternalComment> internalComments);
    }
}
