using MIVITIX.Core.DataTransferObjects;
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

namespace MIVITIX.Core.Domain.Services.Orders
{
    /// <summary>
    /// IDAOOrder interface expose methods to manage order entries
    /// </summary>
    public interface IDAOOrder : IDAO<Order>
    {
        /// <summary>
        /// Generic method to get an order DTO
        /// </summary>
        /// <typeparam name="T">The target type</typeparam>
        /// <param name="orderId">The order identifier.</param>
        /// <returns>The order as the target type</returns>
        T GetOrder<T>(int orderId) where T : LISDTO;
        #region IQueryable

        /// <summary>
        /// Return all the OrderEntry.Order entity list
        /// </summary>
        /// <returns>All the orderEntry.Order Entity List</returns>
        IQueryable<Order> GetAllOrderEntities();

        /// <summary>
        /// Return a specific OrderEntry.Order entity
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A specific orderEntry.Order entity</returns>
        Order GetByIdOrderEntity(int id);

        /// <summary>
        /// Return all the order dto list
        /// </summary>
        /// <returns>All the orderEntry.Order DTO List</returns>
        IQueryable<OrderDTO> GetAllOrders();

        /// <summary>
        /// Return a specific orderDTO entity
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A specific OrderDTO</returns>
        OrderDTO GetByIdOrder(int id);

        /// <summary>
        /// Return a specific orderDTO entity
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns>A list of specific OrderDTO</returns>
        IEnumerable<OrderDTO> GetByIdOrder(IEnumerable<int> orderIds);

        /// <summary>
        /// Gets the order search by order ids.
        /// The result will be OrderSearchDTO list with the information needed for use in client side order/order requisition picker.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns>A list of OrderSearchDTO</returns>
        IEnumerable<OrderSearchDTO> GetOrderSearchById(IEnumerable<int> ids);

        /// <summary>
        /// Gets the (OrderEntry) Order identifier with a given code.
        /// </summary>
        /// <param name="code">The order code</param>
        /// <returns>An order identifier</returns>
        int GetByCode(string code);

        /// <summary>
        /// Gets the tags.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        IEnumerable<int> GetTags(int id);

        #endregion IQueryable

        /// <summary>
        /// Sets the same order requisition status on every order in the list. It sits beside the
        /// UpdateOrderJobStatus overloads, so check which one callers use before changing either.
        /// </summary>
        void UpdateOrderStatusJob(IEnumerable<int> orderIds, OrderRequisitionStatus status);

        /// <summary>
        /// Return all the OrderEntry.Order entity belong to a patient entity
        /// </summary>
        /// <param name="Id">Patient id of the order entity</param>
        /// <returns><see cref="OrderHistoryDTO">OrderEntry.Order</see>A OrderDTO List</returns>
        IQueryable<OrderHistoryDTO> GetOrderHistoryByPatient(int Id);

        #region OrderView

        /// <summary>
        /// Gets the cases for a specific order identifier.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <returns></returns>
        IQueryable<CaseOrderRequisitionDTO> GetCasesByOrder(int orderId);

        /// <summary>
        /// Gets the documents for a specific order identifier.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <returns></returns>
        IQueryable<int> GetDocumentsByOrder(int orderId);

        /// <summary>
        /// Gets the additional copies for a specific order identifier.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <returns></returns>
        IQueryable<AdditionalCopyOrderRequisitionDTO> GetAdditionalCopiesByOrder(int orderId);

        /// <summary>
        /// Inserts a new OrderEntry.
        /// </summary>
        /// <param name="o">A OrderEntry DTO.</param>
        /// <returns>An OderEntry identifier</returns>
        int InsertOrder(OrderDTO o);

        /// <summary>
        ///  Take a OrderDto parameter to update the values its modified
        /// </summary>
        /// <param name="dto">Contains the values that will be updates</param>
        void UpdateOrder(OrderDTO dto, bool isFullUpdate = true);

        /// <summary>
        /// Updates the collection date.
        /// </summary>
        /// <param name="ids">The order ids.</param>
        /// <param name="collectionDate">The collection date.</param>
        /// <param name="sendNotification">Flag for sending notifications.</param>
        void UpdateCollectionDate(IEnumerable<int> ids, DateTime collectionDate, bool sendNotification);

        /// <summary>
        /// Updates the status to show at the order requisition screen.
        /// </summary>
        /// <param name="orderId">The order id to update.</param>
        /// <param name="status">The status type.</param>
        void UpdateOrderJobStatus(int orderId, OrderRequisitionStatus status);

        /// <summary>
        /// Updates the status to show at the order requisition screen.
        /// </summary>
        /// <param name="orderIds">The order ids to update.</param>
        /// <param name="status">The status type.</param>
        void UpdateOrderJobStatus(IEnumerable<int> orderIds, OrderRequisitionStatus status);

        /// <summary>
        ///  Get the Status to show at the order requisition screen.
        /// </summary>
        /// <param name="orderId">The order id to get.</param>
        OrderRequisitionStatus GetOrderJobStatus(int orderId);

        /// <summary>
        ///  Get the Status to show at the order requisition screen.
        /// </summary>
        /// <param name="orderIds">The order ids to get.</param>
        Dictionary<int, OrderRequisitionStatus> GetOrderJobStatus(IEnumerable<int> orderIds);

        /// <summary>
        /// Get the Order Main tab to update
        /// </summary>
        /// <param name="id">The order Identifier</param>
        /// <returns>A OrderMainTabDTO</returns>
        OrderMainTabDTO GetMainTabDTO(int id);

        /// <summary>
        /// Get the Order Main tab Simple to update
        /// </summary>
        /// <param name="id">The order Identifier</param>
        /// <returns>A OrderMainTabDTO</returns>
        OrderMainTabDTO GetMainTabDTOSimple(int id);

        /// <summary>
        /// Get the Order Additional Options tab to update
        /// </summary>
        /// <param name="id">The order Identifier</param>
        /// <returns>A OrderAdditionalOptionsTabDTO</returns>
        OrderAdditionalOptionsTabDTO GetAdditionalOptionsTabDTO(int id);

        /// <summary>
        /// Get the Order Comments Tab to update.
        /// </summary>
        /// <param name="orderId">The order Id.</param>
        /// <returns>A OrderCommentsDTO</returns>
        OrderCommentsDTO GetCommentsDTO(int orderId);

        /// <summary>
        /// Get the Order Billing Tab to update.
        /// </summary>
        /// <param name="orderId">The order Id.</param>
        /// <returns>A OrderBillingDTO</returns>
        OrderBillingDTO GetBillingDTO(int orderId);

        /// <summary>
        /// Sets the order comments.
        /// </summary>
        /// <param name="orderId">The order id</param>
        /// <param name="dto">The comments dto.</param>
        void SetOrderComments(int orderId, OrderCommentsDTO dto);

        /// <summary>
        /// Sets the order medical notes.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="medicalNotes">The medical notes.</param>
        void SetOrderMedicalNotes(int orderId, string medicalNotes);

        /// <summary>
        /// Sets the order billing.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <param name="dto">The billing dto.</param>
        void SetOrderBilling(int orderId, OrderBillingDTO dto);

        /// <summary>
        /// Sets the documents in a order.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="documentIds">The document ids.</param>
        void SetOrderDocuments(int orderId, IList<int> documentIds);

        /// <summary>
        /// Sets the cases in a order.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="caseIds">The cases ids.</param>
        void SetOrderCases(int orderId, IList<int> caseIds);

        /// <summary>
        /// Update the order in the database.
        /// </summary>
        /// <param name="id">The order identifier</param>
        /// <param name="dto">Change set</param>
        void SetAdditionalOptionsTab(int id, OrderAdditionalOptionsTabDTO dto);

        /// <summary>
        /// Save the additional copy details
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dtos"></param>
        void SetAdditionalCopiesTab(int id, IList<OrderAdditionalCopyDTO> dtos);

        /// <summary>
        /// Save the additional copy tests
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tests"></param>
        void SetAdditionalCopyTests(int id, List<M2MOrderTestDTO> tests);

        /// <summary>
        /// Creates or updates a new order with the specified OrderMainTabDTO.
        /// </summary>
        /// <param name="orderId">The order id (null or 0 to be inserted).</param>
        /// <param name="dto">The dto.</param>
        /// <param name="buildLog">if set to <c>true</c> [build log].</param>
        /// <returns></returns>
        int SetOrderMain(int? orderId, OrderMainTabDTO dto, bool buildLog);

        /// <summary>
        /// Sets the new document by order identifier.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="createdById">The created by identifier.</param>
        /// <param name="allowWebAccess">If allow web access.</param>
        /// <param name="allowOnHl7Messages">If allow on HL7 messages.</param>
        /// <param name="documentIds">The document ids.</param>
        void SetNewDocumentByOrder(int orderId, int? createdById, bool allowWebAccess = false, bool allowOnHl7Messages = false, IEnumerable<int> documentIds = null);

        /// <summary>
        /// Sets the printed label.
        /// </summary>
        /// <param name="id">The Order identifier.</param>
        void SetPrintedLabel(int id);

        /// <summary>
        /// Sets the printed label.
        /// </summary>
        /// <param name="code">The Order Code.</param>
        void SetPrintedLabel(string code);

        /// <summary>
        /// Updates the order with patient information.
        /// </summary>
        /// <param name="patientDto">The patient dto.</param>
        /// <param name="starDate">The star date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate);

        /// <summary>
        /// Updates the system billing status.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="billingSystemStatus">The billing system status.</param>
        void UpdateSystemBillingStatus(int orderId, BillingSystemStatus billingSystemStatus);

        /// <summary>
        /// Gets the system billing status.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <returns></returns>
        BillingSystemStatus GetBillingSystemStatus(int orderId);

        /// <summary>
        /// Saves the changes for the order.
        /// </summary>
        void SaveChanges();

        /// <summary>
        /// Updates the billing system status.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="orderIds">The order ids.</param>
        void UpdateBillingSystemStatus(BillingSystemStatus status, IList<int> orderIds);

        /// <summary>
        /// Gets the information for update status rule.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <returns></returns>
        OrderDTO GetInfoForUpdateStatus(int orderId);

        /// <summary>
        /// Gets the information for update status rule.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        /// <returns></returns>
        IEnumerable<OrderDTO> GetInfoForUpdateStatus(IReadOnlyCollection<int> orderIds);

        /// <summary>
        /// Updates the order with pending result or not.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="hasPendingResult">if set to <c>true</c> [has pending result].</param>
        void UpdatePendingResult(int orderId, bool hasPendingResult);

        /// <summary>
        /// Cancels the order.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        void CancelOrder(int orderId);

        /// <summary>
        /// Updates the order status.
        /// </summary>
        /// <param name="order">The order.</param>
        void UpdateOrderStatus(OrderDTO order);

        /// <summary>
        /// Sets the related order identifier on the requisition table.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="requisitionId">The requisition identifier.</param>
        void SetRelatedEntry(int orderId, int requisitionId);
        #endregion OrderView


        /// <summary>
        /// Gets the order converted from requisition.
        /// </summary>
        /// <param name="requisitionIds">The requisition ids.</param>
        /// <returns></returns>
        IEnumerable<int> GetOrderConvertedFromRequisition(IEnumerable<int> requisitionIds);

        /// <summary>
        /// Returns a deferred query over order entities, limited to orders that have an ABN.
        /// Callers can add filters before it runs against the database.
        /// </summary>
        IQueryable<Order> GetAllOrderWithAbn();

        /// <summary>
        /// Writes one ABNStatus to every order in the list. An empty list gives nothing to update.
        /// </summary>
        void UpdateAbnStatus(IEnumerable<int> orderIds, ABNStatus status);
        /// <summary>
        /// Reads the ABNStatus of a single order.
        /// </summary>
        ABNStatus GetOrderAbnStatus(int orderId);
        /// <summary>
        /// Returns true when the order is on hold. The exact hold condition is set by the
        /// implementation.
        /// </summary>
        bool CheckOrderOnHold(int orderId);
        /// <summary>
        /// Narrows the given order ids to those whose billing system status matches. The result is
        /// a deferred query, so it runs only when enumerated.
        /// </summary>
        IQueryable<int> FilterOrderByBillingSystemStatus(IEnumerable<int> orderIds, BillingSystemStatus status);
        /// <summary>
        /// Narrows the given order ids to those whose billing info is of the given BillingType.
        /// </summary>
        IQueryable<int> FilterOrderByBillingInfoType(IEnumerable<int> orderIds, BillingType billTo);
        /// <summary>
        /// Narrows the given order ids to those that include the given test.
        /// </summary>
        IQueryable<int> FilterOrderByTest(IEnumerable<int> orderIds, int testId);
        /// <summary>
        /// Narrows the given order ids to those with at least one test of the given TestType.
        /// </summary>
        IQueryable<int> FilterOrderByTestType(IEnumerable<int> orderIds, TestType testType);
        /// <summary>
        /// Narrows the given order ids to those with the given BillingStatus. This is separate from
        /// the BillingSystemStatus filter above.
        /// </summary>
        IQueryable<int> FilterOrderByBillingStatus(IEnumerable<int> orderIds, BillingStatus status);
        /// <summary>
        /// Narrows the given order ids to those that belong to the given patient.
        /// </summary>
        IQueryable<int> FilterOrderByPatient(IEnumerable<int> orderIds, int patientId);
        /// <summary>
        /// Returns the on-hold subset of the given ids. Unlike the filters above it returns
        /// IEnumerable, so it may run at once rather than stay a deferred query.
        /// </summary>
        IEnumerable<int> FilterOrderByOnHold(IEnumerable<int> orderIds);
        /// <summary>
        /// Adds the same internal comment to every listed order.
        /// </summary>
        void AddInternalComment(IEnumerable<int> orderIds, OrderInternalCommentDTO orderInternalComment);
        /// <summary>
        /// Adds the physician to every test of each listed order.
        /// </summary>
        void AddPhysicianToAllOrderTest(IEnumerable<int> orderIds, int physicianId);
        /// <summary>
        /// Attaches every listed document to every listed order. For example, 2 orders and 3
        /// documents give 6 links.
        /// </summary>
        void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds);
        /// <summary>
        /// Attaches every listed case to every listed order, pairing each order with each case.
        /// </summary>
        void AddCases(IEnumerable<int> ids, IEnumerable<int> caseIds);
        /// <summary>
        /// Updates the primary physician of each listed order.
        /// </summary>
        void UpdatePrimaryPhysicianToOrder(IEnumerable<int> orderIds);
        /// <summary>
        /// Updates the physician on every test of each listed order.
        /// </summary>
        void UpdatePhysicianToAllOrderTest(IEnumerable<int> orderIds);
        /// <summary>
        /// Sets the given tags on each listed order. Read GetTags for the current tags of a single
        /// order.
        /// </summary>
        void UpdateTags(IEnumerable<int> orderIds, IEnumerable<int> tagIds);
        /// <summary>
        /// Sets who collected the specimen on each listed order. It takes either an employee id or
        /// free text for someone outside the lab; both may be null.
        /// </summary>
        void UpdateCollectedBy(IEnumerable<int> ids, int? employeeId, string nonLabEmp);
        /// <summary>
        /// Builds batch export rows for the given orders.
        /// </summary>
        IEnumerable<BatchExportDTO> GetDataBatch(IEnumerable<int> orderIds);
        /// <summary>
        /// Builds batch export rows for the order with the given code.
        /// </summary>
        IEnumerable<BatchExportDTO> GetDataBatchByCode(string code);

        /// <summary>
        /// Iniciates the send to practice fusion.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        /// <param name="date">The date.</param>
        void SendToPracticeFusion(IEnumerable<int> orderIds, DateTime date);

        /// <summary>
        /// Gets the by valid order ids.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        IQueryable<OrderPickerDTO> GetPickerOrdersByIds(IEnumerable<int> orderIds);

        /// <summary>
        /// Gets the by valid order id by case id.
        /// </summary>
        /// <param name="caseId">The case identifier.</param>
        /// <returns></returns>
        IQueryable<OrderPickerDTO> GetPickerOrdersByCaseId(int caseId);

        /// <summary>
        /// Gets the order requition.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        /// <returns></returns>
        IEnumerable<OrderRequisitionDTO> GetOrderRequition(IEnumerable<int> orderIds);

        /// <summary>
        /// Gets the orders with missing infoupdated.
        /// </summary>
        /// <returns></returns>
        IEnumerable<int> GetOrdersWithMissingInfoupdated();

        /// <summary>
        /// Gets the orders with tat violation.
        /// </summary>
        /// <param name="dto">The dto.</param>
        /// <returns></returns>
        IEnumerable<int> GetOrdersWithTATViolation(TATViolationDTO dto);

        /// <summary>
        /// Resends the additional copies.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="additionalCopyIds">The additional copy ids.</param>
        void ResendAdditionalCopies(int orderId, IEnumerable<int> additionalCopyIds);

        /// <summary>
        /// Resends the additional copies.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        void ResendAdditionalCopies(IEnumerable<int> orderIds);

        #region vwOrders Filters

        /// <summary>
        /// Get a predicate expression to filter the OrderView for a TestType list
        /// given a TestType list
        /// </summary>
        /// <param name="testTypes">The test types ids.</param>
        /// <returns>Expression</returns>
        Expression<Func<vwOrders, bool>> GetOrdersTestTypeToFilter(IEnumerable<TestType> testTypes);

        /// <summary>
        /// Gets the orders by employee.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrdersEmployeeToFilter(IEnumerable<int> ids);

        /// <summary>
        /// Gets the orders worksheet to filter.
        /// </summary>
        /// <param name="worksheetIds">The worksheet ids.</param>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrdersWorksheetToFilter(IEnumerable<int> worksheetIds);

        /// <summary>
        /// Gets the orders by instrument.
        /// </summary>
        /// <param name="instruments">The instruments.</param>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrdersInstrumentToFilter(IEnumerable<string> instruments);

        /// <summary>
        /// Gets the orders by physicians.
        /// </summary>
        /// <param name="physicianIds">The physician ids.</param>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrdersPhysiciansToFilter(IEnumerable<int> physicianIds);

        /// <summary>
        /// Gets the orders by tests.
        /// </summary>
        /// <param name="testIds">The test ids.</param>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrdersTestToFilter(IEnumerable<int> testIds);

        /// <summary>
        /// Gets the orders by codes.
        /// </summary>
        /// <param name="codeFrom">The first code of the range.</param>
        /// <param name="codeTo">The last code of the range.</param>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrdersCodeRangeToFilter(string codeFrom, string codeTo);

        /// <summary>
        /// Gets the orders by flags.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrderFlagsToFilter(IEnumerable<string> flags);

        /// <summary>
        /// Gets the order result on hold.
        /// </summary>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrderHoldResultToFilter();

        /// <summary>
        /// Gets the order hold billing.
        /// </summary>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrderHoldBillingToFilter();

        /// <summary>
        /// Gets the order pending result to filter.
        /// </summary>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetOrderPendingResult();

        /// <summary>
        /// Get a predicate expression to filter the OrderView based on the
        /// selected filter
        /// </summary>
        /// <param name="filter">The order filter type.</param>
        /// <param name="testTypes">The testTypes ids for the TestType.TestList.</param>
        /// <returns>Expression</returns>
        Expression<Func<vwOrders, bool>> GetvWOrderFilter(OrderSearchFilter filter, IEnumerable<TestType> testTypes = null);

        /// <summary>
        /// Projections the order view search.
        /// </summary>
        /// <returns></returns>
        Func<IQueryable<vwOrders>, IQueryable<OrderViewDTO>> ProjectionOrderViewSearch();

        /// <summary>
        /// Gets all vw orders.
        /// </summary>
        /// <returns></returns>
        IQueryable<vwOrders> GetAllvwOrders();

        /// <summary>
        /// Gets the reference laboratory filter.
        /// </summary>
        /// <param name="ids">The reference laboratory ids.</param>
        /// <returns></returns>
        Expression<Func<vwOrders, bool>> GetRefLabsFilter(IList<int> ids);

        /// <summary>
        /// Updates the order status.
        /// </summary>
        /// <param name="orders">The orders.</param>
        void UpdateOrderStatus(IReadOnlyCollection<OrderDTO> orders);

        /// <summary>
        /// Cancel Orders
        /// </summary>
        /// <param name="cancelOrderIds"></param>
        void CancelOrder(IReadOnlyCollection<int> cancelOrderIds);

        /// <summary>
        /// Update Pending Orders
        /// </summary>
        /// <param name="updatePendingOrderIds"></param>
        /// <param name="hasPendingResult"></param>
        void UpdatePendingResult(IReadOnlyCollection<int> updatePendingOrderIds, bool hasPendingResult);
        #endregion vwOrders Filters
    }
}
