/*
 * Declares data access for documents and the relations they hold: orders, requisitions, cases,
 * clients, patients, standing orders, QC lots and controls, and order or requisition tests. Most
 * relations follow one pattern of three members keyed by document id: an Update taking a list of
 * related ids, a Count and an Ids getter. Test relations differ, since their Ids getters return
 * pairs of ints, and order and requisition test links can also be read as snapshots by order or
 * requisition id and written back through the matching UsingSnapshot update.
 */
namespace MIVITIX.Core.Domain.Services.Documents
{
    using System;
    using System.Linq;
    using MIVITIX.Core.Shared.Enums;
    using System.Collections.Generic;
    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
    using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
    using MIVITIX.Core.DataTransferObjects.Common.Documents;

    public interface IDAODocument : IDAO<Document>
    {
        DocumentOrderRequisitionDTO GetByName(string name);

        DocumentOrderRequisitionDTO GetByIdDocumentForOrderRequisition(int id);

        IQueryable<DocumentOrderRequisitionDTO> GetAllDocumentsForOrderRequisition();

        IQueryable<DocumentOrderRequisitionDTO> GetByOrderIdDocumentsForOrderRequisition(int orderId);

        IQueryable<DocumentOrderRequisitionDTO> GetByRequisitionIdDocumentsForOrderRequisition(int requisitionId);

        IQueryable<DocumentOrderRequisitionDTO> GetByPatientIdDocumentsForOrderRequisition(int patientId);

        IEnumerable<int> FilterDocuments(IEnumerable<int> documents, DocumentType type);

        int AddDocument(DocumentOrderRequisitionDTO document);

        /// <summary>
        /// Takes two id lists, orders and documents, with no single document id as key, unlike the
        /// per-document Update methods below.
        /// </summary>
        void AddOrderDocuments(List<int> orderIds, List<int> documentIds);

        void AddRequisitionDocuments(List<int> requisitionIds, List<int> documentIds);

        IQueryable<DocumentPickerDTO> GetPickerByIds(IEnumerable<int> ids);

        IQueryable<DocumentPickerDTO> GetPickerByCaseId(int caseId);

        IQueryable<DocumentPickerDTO> GetPickerByOrderId(int orderId);

        /// <summary>
        /// Generic form of the picker queries: T must derive from LISEntity and the expression
        /// selects T's Document collection, so one method can serve any entity type that holds
        /// documents for the given id.
        /// </summary>
        IQueryable<DocumentPickerDTO> GetPickerByEntityId<T>(int id, System.Linq.Expressions.Expression<Func<T, IEnumerable<Document>>> documents) where T : MIVITIX.Core.Domain.Data.Entities.LISEntity;

        IEnumerable<DocumentDTO> GetHl7ExportableDocumentsByOrderIds(IEnumerable<int> orderIds);

        IEnumerable<DocumentDTO> GetConsentDocumentsByOrderIds(IEnumerable<int> orderIds);

        /// <summary>
        /// Returns a function rather than a query, so the caller supplies the Document query,
        /// possibly already filtered, to be projected into DocumentDTO.
        /// </summary>
        Func<IQueryable<Document>, IQueryable<DocumentDTO>> Projection();

        void UpdateDocumentQCLots(int id, IList<int> dtoQCLotsIds);

        int GetQCLotCount(int id);

        IList<int> GetQCLotIds(int id);

        void UpdateDocumentQCControls(int id, IList<int> dtoQCControlsIds);

        int GetQCControlCount(int id);

        IList<int> GetQCControlIds(int id);

        void UpdateDocumentStandingOrders(int id, IList<int> dtoStandingOrdersIds);

        int GetStandingOrderCount(int id);

        IList<int> GetStandingOrderIds(int id);

        void UpdateDocumentRequisitions(int id, IList<int> dtoRequisitionsIds);

        int GetRequisitionCount(int id);

        IList<int> GetRequisitionIds(int id);

        void UpdateDocumentCases(int id, IList<int> dtoCasesIds);

        int GetCaseCount(int id);

        IList<int> GetCaseIds(int id);

        void UpdateDocumentClients(int id, IList<int> dtoClientsIds);

        int GetClientCount(int id);

        IList<int> GetClientIds(int id);

        void UpdateDocumentPatients(int id, IList<int> dtoPatientsIds);

        int GetPatientCount(int id);

        IList<int> GetPatientIds(int id);

        void UpdateDocumentRequisitionTests(int id, IList<int> dtoRequisitionTestsIds);

        int GetRequisitionTestCount(int id);

        /// <summary>
        /// Returns pairs of ints instead of the single ids the other relation getters return; what
        /// each item of a pair holds is fixed by the implementation.
        /// </summary>
        IEnumerable<Tuple<int, int>> GetRequisitionTestIds(int id);

        void UpdateDocumentM2MOrderTests(int id, IList<int> dtoM2MOrderTestsIds);

        int GetM2MOrderTestCount(int id);

        IEnumerable<Tuple<int, int>> GetM2MOrderTestIds(int id);

        IList<int> GetOrderIds(int id);

        int GetOrderCount(int id);

        void UpdateDocumentOrders(int id, IList<int> dtoOrdersIds);

        IEnumerable<DocumentInternalComment> GetInternalComments(int id);

        /// <summary>
        /// Takes the same DocumentInternalComment type that GetInternalComments returns, so a list
        /// read for a document id can be edited and passed back with that id as the first argument.
        /// </summary>
        void UpdateInternalComments(int value, List<DocumentInternalComment> internalComments);

        /// <summary>
        /// Takes M2M order test ids rather than the order ids that UpdateDocumentOrders takes.
        /// </summary>
        void UpdateDocumentOrdersByM2MOrderTests(int id, IEnumerable<int> dtoM2MOrderTestsIds);

        void UpdateDocumentRequisitionsByRequisitionTests(int id, IEnumerable<int> requisitionTestIds);

        void UpdateDocumentM2MOrderTests(IEnumerable<OrderTestDocumentDTO> orderTestDocuments);
        /// <summary>
        /// GetOrderTestDocumentsSnapshot reads an order's test-document DTOs by order id, and
        /// UpdateOrderTestDocumentsUsingSnapshot takes the same order id and DTO sequence, so a
        /// caller can capture them before a change and pass them back after it.
        /// </summary>
        IEnumerable<OrderTestDocumentDTO> GetOrderTestDocumentsSnapshot(int orderId);
        /// <summary>
        /// Same read-then-write snapshot pairing as for orders, keyed by requisition id and using
        /// RequisitionTestDocumentDTO.
        /// </summary>
        IEnumerable<RequisitionTestDocumentDTO> GetRequisitionTestDocumentsSnapshot(int requisitionId);
        void UpdateOrderTestDocumentsUsingSnapshot(int orderId, IEnumerable<OrderTestDocumentDTO> snapshot);
        void UpdateRequisitionTestDocumentsUsingSnapshot(int requisitionId, IEnumerable<RequisitionTestDocumentDTO> snapshot);
    }
}
