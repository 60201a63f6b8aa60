/*
 * Declares the main order contract on top of the generic IService<OrderDTO>. Its members read
 * orders in three shapes: full DTOs, raw Order entity queries and projected search rows. Others
 * write one tab or part of an order at a time, apply one change across a list of order ids, and
 * return predicates over the vwOrders view. The predicate builders and ProjectionOrderViewSearch
 * return Expression and Func values rather than results, so a caller can combine several filters
 * and apply the projection to GetAllvwOrders before the query runs. The interface also extends
 * IDisposable, so whoever holds an instance is responsible for disposing it.
 */
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface IOrderService : IService<OrderDTO>, IDisposable
    {
        OrderDTO GetById(int id);

        /// <summary>
        /// The list overload returns OrderSearchDTO rather than OrderDTO, so a batch lookup yields
        /// the lighter search shape and not the full order.
        /// </summary>
        IEnumerable<OrderSearchDTO> GetById(IEnumerable<int> orderIds);

        /// <summary>
        /// Maps an order code to a plain int, so the return type itself cannot express an unknown
        /// code as null.
        /// </summary>
        int GetByCode(string code);

        /// <summary>
        /// Returning IQueryable over the Order entity lets filters and projections added by the
        /// caller join the same query before it is enumerated.
        /// </summary>
        IQueryable<Order> GetAllEntities();

        Order GetByIdEntity(int id);

        IEnumerable<int> GetTags(int id);

        IQueryable<OrderHistoryDTO> GetOrderHistoryByPatient(int Id);

        /// <summary>
        /// Takes a patient id, an order date, a list of test ids and an optional order id, and
        /// returns int? so that the absence of a match can be expressed as null.
        /// </summary>
        int? GetExistsOrder(int patienId, DateTime orderDate, IList<int> testIds, int? orderId);

        IQueryable<RequisitionHistoryDTO> GetRequisitionHistoryByPatient(int Id);

        IQueryable<StandingOrderHistoryDTO> GetStandingOrderHistoryByPatient(int Id);

        IQueryable<CaseOrderRequisitionDTO> GetCasesByOrder(int orderId);

        IQueryable<AdditionalCopyOrderRequisitionDTO> GetAdditionalCopiesByOrder(int orderId);

        /// <summary>
        /// The predicate is an expression tree rather than a compiled delegate, the form a LINQ
        /// query provider can translate.
        /// </summary>
        IEnumerable<int> GetIds(Expression<Func<Order, bool>> predicate);

        int Insert(OrderDTO t);

        /// <summary>
        /// isFullUpdate defaults to true, so a caller that passes only the DTO gets the full-update
        /// path.
        /// </summary>
        void Update(OrderDTO t, bool isFullUpdate = true);

        /// <summary>
        /// One collection date and one sendNotification flag apply to every id in the list.
        /// </summary>
        void UpdateCollectionDate(IEnumerable<int> ids, DateTime collectionDate, bool sendNotification);

        void UpdateOrderJobStatus(int orderId, OrderRequisitionStatus status);

        void UpdateOrderJobStatus(IEnumerable<int> orderIds, OrderRequisitionStatus status);

        /// <summary>
        /// Marks a label as printed, by numeric id here and by order code in the next overload;
        /// IOrderServices declares the same pair.
        /// </summary>
        void SetPrintedLabel(int id);

        void SetPrintedLabel(string code);

        void UpdateSystemBillingStatus(int orderId, BillingSystemStatus billingSystemStatus);

        OrderRequisitionStatus GetOrderJobStatus(int orderId);

        Dictionary<int, OrderRequisitionStatus> GetOrderJobStatus(IEnumerable<int> orderIds);

        OrderCommentsDTO GetCommentsDTO(int orderId);

        OrderBillingDTO GetBillingDTO(int orderId);

        void SetOrderComments(int orderId, OrderCommentsDTO dto);

        void SetOrderBilling(int orderId, OrderBillingDTO dto);

        void SetAdditionalOptionsTab(int id, OrderAdditionalOptionsTabDTO dto);

        void SetAdditionalCopiesTab(int id, IList<OrderAdditionalCopyDTO> dtos);

        void SetAdditionalCopiesTests(int id, IList<M2MOrderTestDTO> tests);

        /// <summary>
        /// Only orderId and createdById are required; both access flags default to false and
        /// documentIds defaults to null.
        /// </summary>
        void SetNewDocumentByOrder(int orderId, int? createdById, bool allowWebAccess = false, bool allowOnHl7Messages = false, IEnumerable<int> documentIds = null);

        int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate);

        OrderMainTabDTO GetMainTabDTO(int id);

        OrderMainTabDTO GetMainTabDTOSimple(int id);

        OrderAdditionalOptionsTabDTO GetAdditionalOptionsTabDTO(int id);

        void SetOrderDocuments(int orderId, IList<int> documentIds);

        IQueryable<int> GetDocumentsByOrder(int orderId);

        void SetOrderCases(int orderId, IList<int> caseIds);

        /// <summary>
        /// Unlike the void Set methods around it, this takes a nullable orderId and returns an int;
        /// buildLog has no default, so every caller must choose it.
        /// </summary>
        int SetOrderMain(int? orderId, OrderMainTabDTO dto, bool buildLog);

        BillingSystemStatus GetBillingSystemStatus(int orderId);

        void UpdateBillingSystemStatus(BillingSystemStatus status, IList<int> orderIds);

        /// <summary>
        /// Takes only the order id and returns the resulting OrderStatus, so the caller supplies no
        /// target status.
        /// </summary>
        OrderStatus UpdateStatus(int orderId);

        void SetRelatedEntry(int orderId, int requisitionId);

        IEnumerable<int> GetOrderConvertedFromRequisition(IEnumerable<int> requisitionIds);

        void AddInternalComment(IEnumerable<int> orderIds, OrderInternalCommentDTO orderInternalComment);

        void AddPhysicianToAllOrderTest(IEnumerable<int> orderIds, int physicianId);

        void AddDocuments(List<int> orderIds, List<int> documentIds);

        void AddCases(List<int> orderIds, List<int> caseIds);

        void UpdatePrimaryPhysicianToOrder(IEnumerable<int> orderIds);

        void UpdatePhysicianToAllOrderTest(IEnumerable<int> orderIds);

        void UpdateTags(IEnumerable<int> orderIds, IEnumerable<int> tagIds);

        void UpdateCollectedBy(IEnumerable<int> ids, int? employeeId, string nonLabEmp);

        bool CheckOrderOnHold(int orderId);

        IEnumerable<int> FilterOrderByOnHold(IEnumerable<int> orderIds);

        void ResendAdditionalCopies(int orderId, IEnumerable<int> additionalCopyIds);

        IEnumerable<BatchExportDTO> GetDataBatch(IEnumerable<int> orderIds);

        IEnumerable<BatchExportDTO> GetDataBatchByCode(string code);

        void SendToPracticeFusion(IEnumerable<int> orderIds, DateTime date);

        IQueryable<OrderPickerDTO> GetPickerOrdersByIds(IEnumerable<int> orderIds);

        IQueryable<OrderPickerDTO> GetPickerOrdersByCaseId(int caseId);

        IEnumerable<OrderRequisitionDTO> GetOrderRequition(IEnumerable<int> orderIds);

        IEnumerable<int> GetOrdersWithMissingInfoupdated();

        IEnumerable<int> GetOrdersWithTATViolation(TATViolationDTO dto);

        /// <summary>
        /// Each of the ToFilter and Filter members from here down builds an
        /// Expression&lt;Func&lt;vwOrders, bool&gt;&gt; instead of running a query. The predicates
        /// can be combined and then applied to the view query from GetAllvwOrders.
        /// </summary>
        Expression<Func<vwOrders, bool>> GetOrdersTestTypeToFilter(IEnumerable<TestType> testTypes);

        Expression<Func<vwOrders, bool>> GetOrdersEmployeeToFilter(IEnumerable<int> ids);

        Expression<Func<vwOrders, bool>> GetOrdersWorksheetToFilter(IEnumerable<int> worksheetIds);

        Expression<Func<vwOrders, bool>> GetOrdersInstrumentToFilter(IEnumerable<string> instruments);

        Expression<Func<vwOrders, bool>> GetOrdersPhysiciansToFilter(IEnumerable<int> physicianIds);

        Expression<Func<vwOrders, bool>> GetOrdersTestToFilter(IEnumerable<int> testIds);

        Expression<Func<vwOrders, bool>> GetOrdersCodeRangeToFilter(string codeFrom, string codeTo);

        /// <summary>
        /// Returns a function that maps a vwOrders query to an OrderViewDTO query, so the
        /// projection is applied after filtering and the result is still composable.
        /// </summary>
        Func<IQueryable<vwOrders>, IQueryable<OrderViewDTO>> ProjectionOrderViewSearch();

        Expression<Func<vwOrders, bool>> GetOrderFlagsToFilter(IEnumerable<string> flags);

        Expression<Func<vwOrders, bool>> GetOrderHoldResultToFilter();

        Expression<Func<vwOrders, bool>> GetOrderHoldBillingToFilter();

        IQueryable<vwOrders> GetAllvwOrders();

        Expression<Func<vwOrders, bool>> GetOrderPendingResult();

        /// <summary>
        /// testTypes defaults to null, so the combined filter can be built from the
        /// OrderSearchFilter alone.
        /// </summary>
        Expression<Func<vwOrders, bool>> GetvWOrderFilter(OrderSearchFilter filter, IEnumerable<TestType> testTypes = null);

        Expression<Func<vwOrders, bool>> GetRefLabsFilter(IList<int> ids);
    }
}
