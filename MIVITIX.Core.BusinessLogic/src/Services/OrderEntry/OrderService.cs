/*
 * Exposes order-entry operations as a service that forwards almost every call to an order DAO,
 * with requisition, standing-order and physician DAOs built alongside it from the same connection
 * string or unit of work. Most members are one-line delegations that return the DAO's queries,
 * DTOs, predicates or writes unchanged. The real logic is in the two UpdateStatus overloads: they
 * load a status snapshot, derive the order status, release date and pending-result flag from the
 * statuses of the active tests, and write the snapshot back. The batch overload collects
 * cancellations and status writes and sends them in three bulk calls at the end. SetRelatedEntry
 * records an order–requisition link through both DAOs.
 */
using MIVITIX.Core.Domain.Services;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Domain.Services.Physicians;
using MIVITIX.Core.Domain.Services.Requisitions;
using MIVITIX.Core.Domain.Services.StandingOrders;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Views;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    /// <summary>
    /// Holds no state beyond the four DAO references assigned in the constructors, so every
    /// member's behaviour is decided by the DAO it calls.
    /// </summary>
    public class OrderService : IService<OrderDTO>, IOrderService, IDisposable
    {
        /// <summary>
        /// Receives nearly every call; the other three DAOs are reached only by the history
        /// queries, SetRelatedEntry and Dispose.
        /// </summary>
        private readonly IDAOOrder _dao;
        private readonly IDAORequisition _daoRequisition;
        private readonly IDAOStandingOrder _daoStandingOrder;
        private readonly IDAOPhysician _daoPhysician;

         /// <summary>
         /// Each DAO is constructed separately from the same connection string and configuration,
         /// not from one shared context object.
         /// </summary>
         public OrderService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOOrder(connectionString, configuration);
            _daoRequisition = new DAORequisition(connectionString, configuration);
            _daoStandingOrder = new DAOStandingOrder(connectionString, configuration);
            _daoPhysician = new DAOPhysician(connectionString, configuration);
        }

        /// <summary>
        /// The context must be an EfUnitOfWork: `as` yields null for any other IUnitOfWork
        /// implementation, and that null is what each DAO constructor then receives.
        /// </summary>
        public OrderService(IUnitOfWork context)
        {
            _dao = new DAOOrder(context as EfUnitOfWork);
            _daoRequisition = new DAORequisition(context as EfUnitOfWork);
            _daoStandingOrder = new DAOStandingOrder(context as EfUnitOfWork);
            _daoPhysician = new DAOPhysician(context as EfUnitOfWork);
        }

        /// <summary>
        /// Releases all four DAOs; every member except GetActives goes through one of them.
        /// </summary>
        public void Dispose()
        {
            _dao?.Dispose();
            _daoRequisition.Dispose();
            _daoStandingOrder.Dispose();
            _daoPhysician.Dispose();
        }

        /// <summary>
        /// Always throws NotSupportedException; GetAll is the way to get the full order query
        /// through this service.
        /// </summary>
        public IQueryable<OrderDTO> GetActives()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Hands back the DAO's IQueryable as is, so any Where or Select the caller adds is
        /// composed onto that query.
        /// </summary>
        public IQueryable<OrderDTO> GetAll()
        {
            return _dao?.GetAllOrders();
        }

        public OrderDTO GetById(int id)
        {
            return _dao.GetByIdOrder(id);
        }

        /// <summary>
        /// Overload that takes many ids and returns search-shaped DTOs rather than full OrderDTOs.
        /// </summary>
        public IEnumerable<OrderSearchDTO> GetById(IEnumerable<int> orderIds)
        {
            return _dao.GetOrderSearchById(orderIds);
        }

        /// <summary>
        /// What comes back for an unknown code is decided by the DAO.
        /// </summary>
        public int GetByCode(string code)
        {
            return _dao.GetByCode(code);
        }

        /// <summary>
        /// The patient of the order; 0 for an unknown order id.
        /// </summary>
        public int GetPatientId(int orderId)
        {
            // Projects only PatientId before FirstOrDefault, so Entity Framework reads that one
            // column instead of the whole order.
            return _dao.GetAllOrderEntities().Where(x => x.Id == orderId).Select(x => x.PatientId).FirstOrDefault();
        }

        /// <summary>
        /// The first case of the order with that number; 0 when there is none.
        /// </summary>
        public int GetCaseIdByOrderNo(string orderNumber)
        {
            // SelectMany gathers the cases of every order with that code; with no OrderBy, which
            // case counts as first is left to the database.
            return _dao.GetAllOrderEntities().Where(x => x.CodeValue == orderNumber).SelectMany(x => x.Cases).Select(x => x.Id).FirstOrDefault();
        }

        /// <summary>
        /// Entity counterpart of GetAll: the query yields domain Order entities instead of DTOs.
        /// </summary>
        public IQueryable<Domain.Data.Entities.OrderEntry.Order> GetAllEntities()
        {
            return _dao?.GetAllOrderEntities();
        }

        /// <summary>
        /// Entity counterpart of GetById, returning the domain Order.
        /// </summary>
        public Domain.Data.Entities.OrderEntry.Order GetByIdEntity(int id)
        {
            return _dao?.GetByIdOrderEntity(id);
        }

        public IEnumerable<int> GetTags(int id)
        {
            return _dao.GetTags(id);
        }


        /// <summary>
        /// The requisition and standing-order history queries below take the same patient id but go
        /// through their own DAOs.
        /// </summary>
        public IQueryable<OrderHistoryDTO> GetOrderHistoryByPatient(int Id)
        {
            return _dao?.GetOrderHistoryByPatient(Id);
        }

        /// <summary>
        /// Looks for another order of the same patient on the same calendar day whose non-group
        /// tests all appear in testIds, skipping the order whose id is orderId. The Union check
        /// works because, when testIds has no duplicates, the union can only be as large as testIds
        /// when no order test lies outside it: testIds [1,2,3] with order tests 1 and 2 gives a
        /// union of 3 and matches, but order tests 1 and 4 give 4 and do not. The order does not
        /// have to contain every id in testIds. TruncateTime drops the time part on both sides, so
        /// only the date is compared.
        /// </summary>
        public int? GetExistsOrder(int patienId, DateTime orderDate, IList<int> testIds, int? orderId)
        {
           var orderIds = _dao?.GetAllOrderEntities()
                .Where(t => t.PatientId == patienId
                            && t.Id != orderId
                            && DbFunctions.TruncateTime((DateTime?)orderDate) ==
                            DbFunctions.TruncateTime((DateTime?)t.OrderDate)
                            && t.Tests
                                .Where(x => x.Test.Type != TestType.Group
                                            && x.Test.Type != TestType.GroupPanel)
                                .Select(x => x.TestId)
                                .Union(testIds).Count() == testIds.Count)
                .Select(x => x.Id);

            // Count and First each run as a separate query; with no OrderBy, which matching id
            // First returns is left to the database.
            if (orderIds?.Count() > 0)
            {
                return orderIds.First();
            }
            return null;
        }

        public IQueryable<RequisitionHistoryDTO> GetRequisitionHistoryByPatient(int Id)
        {
            return _daoRequisition?.GetRequisitionHistoryByPatient(Id);
        }

        public IQueryable<StandingOrderHistoryDTO> GetStandingOrderHistoryByPatient(int Id)
        {
            return _daoStandingOrder?.GetStandingOrderHistoryByPatient(Id);
        }

        /// <summary>
        /// Cases linked to the order, shaped for the order/requisition results view.
        /// </summary>
        public IQueryable<CaseOrderRequisitionDTO> GetCasesByOrder(int orderId)
        {
            return _dao?.GetCasesByOrder(orderId);
        }

        public IQueryable<AdditionalCopyOrderRequisitionDTO> GetAdditionalCopiesByOrder(int orderId)
        {
            return _dao?.GetAdditionalCopiesByOrder(orderId);
        }

        /// <summary>
        /// The predicate is an expression tree over order entities; the matching order ids come
        /// back from the DAO.
        /// </summary>
        public IEnumerable<int> GetIds(Expression<Func<Domain.Data.Entities.OrderEntry.Order, bool>> predicate)
        {
            return _dao?.GetIds(predicate);
        }

        public int Insert(OrderDTO t)
        {
            return _dao.InsertOrder(t);
        }

        /// <summary>
        /// isFullUpdate defaults to true and is passed to the DAO unchanged.
        /// </summary>
        public void Update(OrderDTO t, bool isFullUpdate = true)
        {
            _dao.UpdateOrder(t, isFullUpdate);
        }

        /// <summary>
        /// sendNotification is forwarded as is; this layer adds no checks of its own.
        /// </summary>
        public void UpdateCollectionDate(IEnumerable<int> ids, DateTime collectionDate, bool sendNotification)
        {
            _dao?.UpdateCollectionDate(ids, collectionDate, sendNotification);
        }

        public void UpdateOrderJobStatus(int orderId, OrderRequisitionStatus status)
        {
            _dao.UpdateOrderJobStatus(orderId, status);
        }

        /// <summary>
        /// Batch form of the overload above, taking many order ids with one status.
        /// </summary>
        public void UpdateOrderJobStatus(IEnumerable<int> orderIds, OrderRequisitionStatus status)
        {
            _dao.UpdateOrderJobStatus(orderIds, status);
        }

        /// <summary>
        /// Obsolete, but it still forwards to the DAO and keeps working.
        /// </summary>
        [Obsolete("Use OrderServices.SetPrintedLabel(int id)")]
        public void SetPrintedLabel(int id)
        {
            _dao.SetPrintedLabel(id);
        }

        [Obsolete("Use OrderServices.SetPrintedLabel(string code)")]
        public void SetPrintedLabel(string code)
        {
            _dao.SetPrintedLabel(code);
        }

        /// <summary>
        /// Single-order form; UpdateBillingSystemStatus below takes the status first and then a
        /// list of ids.
        /// </summary>
        public void UpdateSystemBillingStatus(int orderId, BillingSystemStatus billingSystemStatus)
        {
            _dao.UpdateSystemBillingStatus(orderId, billingSystemStatus);
        }

        public OrderRequisitionStatus GetOrderJobStatus(int orderId)
        {
            return _dao.GetOrderJobStatus(orderId);
        }

        /// <summary>
        /// The result is keyed by order id.
        /// </summary>
        public Dictionary<int, OrderRequisitionStatus> GetOrderJobStatus(IEnumerable<int> orderIds)
        {
            return _dao.GetOrderJobStatus(orderIds);
        }

        public OrderCommentsDTO GetCommentsDTO(int orderId)
        {
            return _dao.GetCommentsDTO(orderId);
        }

        public OrderBillingDTO GetBillingDTO(int orderId)
        {
            return _dao.GetBillingDTO(orderId);
        }

        /// <summary>
        /// Per-tab writers below each hand one part of the order to the DAO keyed by the order id.
        /// </summary>
        public void SetOrderComments(int orderId, OrderCommentsDTO dto)
        {
            _dao.SetOrderComments(orderId, dto);
        }

        public void SetOrderMedicalNotes(int orderId, string medicalNotes)
        {
            _dao.SetOrderMedicalNotes(orderId, medicalNotes);
        }


        public void SetOrderBilling(int orderId, OrderBillingDTO dto)
        {
            _dao.SetOrderBilling(orderId, dto);
        }

        public void SetAdditionalOptionsTab(int id, OrderAdditionalOptionsTabDTO dto)
        {
            _dao?.SetAdditionalOptionsTab(id, dto);
        }

        public void SetAdditionalCopiesTab(int id, IList<OrderAdditionalCopyDTO> dtos)
        {
            _dao?.SetAdditionalCopiesTab(id, dtos);
        }

        /// <summary>
        /// ToList builds a new List from tests before the DAO call, so a null tests throws
        /// ArgumentNullException before the DAO is reached.
        /// </summary>
        public void SetAdditionalCopiesTests(int id, IList<M2MOrderTestDTO> tests)
        {
            _dao.SetAdditionalCopyTests(id, tests.ToList());
        }

        /// <summary>
        /// Web access and HL7 inclusion default to false and documentIds to null; all are forwarded
        /// unchanged.
        /// </summary>
        public void SetNewDocumentByOrder(int orderId, int? createdById, bool allowWebAccess = false,
            bool allowOnHl7Messages = false, IEnumerable<int> documentIds = null)
        {
            _dao?.SetNewDocumentByOrder(orderId, createdById, allowWebAccess, allowOnHl7Messages, documentIds);
        }

        /// <summary>
        /// Passes the patient DTO and the date range through and returns the DAO's int result.
        /// </summary>
        public int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate)
        {
            return _dao.UpdatePatientInformation(patientDto, starDate, endDate);
        }

        public OrderMainTabDTO GetMainTabDTO(int id)
        {
            return _dao?.GetMainTabDTO(id);
        }

        /// <summary>
        /// Separate DAO call from GetMainTabDTO that returns the same DTO type.
        /// </summary>
        public OrderMainTabDTO GetMainTabDTOSimple(int id)
        {
            return _dao?.GetMainTabDTOSimple(id);
        }

        public OrderAdditionalOptionsTabDTO GetAdditionalOptionsTabDTO(int id)
        {
            return _dao?.GetAdditionalOptionsTabDTO(id);
        }

        /// <summary>
        /// Works on one order; AddDocuments below takes lists of orders and documents.
        /// </summary>
        public void SetOrderDocuments(int orderId, IList<int> documentIds)
        {
            _dao.SetOrderDocuments(orderId, documentIds);
        }

        public IQueryable<int> GetDocumentsByOrder(int orderId)
        {
            return _dao.GetDocumentsByOrder(orderId);
        }

        public void SetOrderCases(int orderId, IList<int> caseIds)
        {
            _dao.SetOrderCases(orderId, caseIds);
        }

        /// <summary>
        /// orderId is nullable and buildLog is forwarded; the returned int comes from the DAO.
        /// </summary>
        public int SetOrderMain(int? orderId, OrderMainTabDTO dto, bool buildLog)
        {
            return _dao.SetOrderMain(orderId, dto, buildLog);
        }

        public BillingSystemStatus GetBillingSystemStatus(int orderId)
        {
            return _dao.GetBillingSystemStatus(orderId);
        }

        /// <summary>
        /// Bulk form; note the parameter order is the reverse of UpdateSystemBillingStatus.
        /// </summary>
        public void UpdateBillingSystemStatus(BillingSystemStatus status, IList<int> orderIds)
        {
            _dao.UpdateBillingSystemStatus(status, orderIds);
        }

        /// <summary>
        /// Recomputes one order's status from its tests and saves it, returning the status written.
        /// Cancelled orders leave early; otherwise four flags about the active tests pick the
        /// status in the order Completed, Pending, Preliminary, Resend, InProgress.
        /// </summary>
        public OrderStatus UpdateStatus(int orderId)
        {
            // Loads a status-focused snapshot; the same object is modified and written back at the
            // end.
            var orderDto = _dao.GetInfoForUpdateStatus(orderId);

            // An order id with no snapshot stops here, before anything is written.
            if (orderDto == null)
            {
                throw new InvalidOperationException();
            }

            // Any cancellation reason makes the result Cancelled: an already cancelled order only
            // has its pending-result flag cleared, any other order is cancelled. Neither branch
            // goes on to the status write below.
            if (orderDto.CancellationReasons.Any())
            {
                if (orderDto.Status == OrderStatus.Cancelled)
                {
                    _dao.UpdatePendingResult(orderId, false);
                }
                else
                {
                    _dao.CancelOrder(orderId);
                }

                return OrderStatus.Cancelled;
            }

            // Active tests: neither Control nor cancelled. The four status flags below are
            // computed over these only.
            var orderTests = orderDto.OrderTest
                .Where(x => x.TestType != TestType.Control
                            && x.Cancelled == false)
                .ToList();

            // Computed over all tests, Control included; an order with no tests at all gives true,
            // since All is true for an empty sequence.
            var allTestIsCancelled = orderDto.OrderTest.All(x => x.Cancelled == true);
            var anyWithStatusComplete = orderTests.Any(t => t.Status == TestStatus.Completed);
            var anyWithStatusPending = orderTests.Any(t => t.Status == TestStatus.Pending);
            var anyWithStatusPreliminary = orderTests.Any(t => t.Status == TestStatus.Preliminary);
            var anyWithStatusResend = orderTests.Any(t => t.Status == TestStatus.Resend);

            // Example: active tests {Completed} give Completed; {Completed, Pending} do not,
            // because a pending test remains. An order whose tests are all cancelled is Completed
            // whatever the flags say.
            var setStatusComplete = allTestIsCancelled
                                    || (anyWithStatusComplete
                                        && !anyWithStatusPending
                                        && !anyWithStatusPreliminary
                                        && !anyWithStatusResend);

            // Example: active tests {Resend} have no Completed, Pending or Preliminary, so this
            // flag is true and, since Completed is checked first and fails, the order becomes
            // Pending.
            var setStatusPending = !anyWithStatusComplete
                                   && !anyWithStatusPending
                                   && !anyWithStatusPreliminary;

            // Example: {Preliminary} alone gives Preliminary; adding a Completed test turns this
            // flag off.
            var setStatusPreliminary = !anyWithStatusComplete
                                          && !anyWithStatusPending
                                          && anyWithStatusPreliminary;

            // Example: {Pending} alone, {Completed, Pending} and {Completed, Resend} all give
            // Resend; any Preliminary test turns this flag off.
            var setStatusResend = !anyWithStatusPreliminary
                                   && (!anyWithStatusComplete && anyWithStatusPending
                                       || anyWithStatusComplete && anyWithStatusPending
                                       || anyWithStatusComplete && anyWithStatusResend);

            DateTime? date;
            OrderStatus orderStatus;

            // The first true flag wins. {Completed, Preliminary} matches none of them and falls
            // through to InProgress.
            if (setStatusComplete)
            {
                orderStatus = OrderStatus.Completed;
                // For each active test, takes the later of its release and preliminary release
                // dates, then the latest across tests; Max skips nulls and returns null for an
                // empty sequence or all-null dates.
                date = orderTests.Max(
                    t => new DateTime?[] { t.ReleaseDate, t.PreliminaryReleasedDate }.Max());
            }
            else if (setStatusPending)
            {
                orderStatus = OrderStatus.Pending;
                date = null;
            }
            else if (setStatusPreliminary)
            {
                orderStatus = OrderStatus.Preliminary;
                date = null;
            }
            else if (setStatusResend)
            {
                orderStatus = OrderStatus.Resend;
                date = orderTests.Max(t => new DateTime?[] { t.ReleaseDate, t.PreliminaryReleasedDate }.Max());
            }
            else
            {
                orderStatus = OrderStatus.InProgress;
                date = orderTests.Max(
                    t => new DateTime?[] { t.ReleaseDate, t.PreliminaryReleasedDate }.Max());
            }

            // Overrides the chosen status when every test is Control. Then the active list is
            // empty and no test is cancelled, so the Pending branch was taken with a null date:
            // the order becomes Completed with a null ReleasedDate.
            if (orderDto.OrderTest.All(t => t.TestType == TestType.Control))
            {
                orderStatus = OrderStatus.Completed;
            }

            // Any cancellation date is cleared, since this path is only reached when there are no
            // cancellation reasons.
            orderDto.CancelledDate = null;
            orderDto.Status = orderStatus;
            // Set to 1 exactly when at least one active test is Resend.
            orderDto.HasPendingResults = anyWithStatusResend ? 1 : 0;
            orderDto.ReleasedDate = date;
            // Status already holds the new value here, so the acknowledgement fields are cleared
            // only when setStatusPreliminary is true and the chosen status is not Preliminary;
            // otherwise the loaded values are kept.
            orderDto.OnlineAckDateTime = orderDto.Status != OrderStatus.Preliminary && setStatusPreliminary
                ? null
                : orderDto.OnlineAckDateTime;
            orderDto.OnlineAckUser = orderDto.Status != OrderStatus.Preliminary && setStatusPreliminary
                ? null
                : orderDto.OnlineAckUser;

            // One write saves status, dates, flag and acknowledgement fields together.
            _dao.UpdateOrderStatus(orderDto);

            return orderStatus;
        }


        /// <summary>
        /// Batch form of UpdateStatus with the same rules per order, but all reads happen first and
        /// all writes are sent in three bulk calls after the loop. The result maps each loaded
        /// order id to its status; an id with no snapshot does not appear in it.
        /// </summary>
        public Dictionary<int, OrderStatus> UpdateStatus(IReadOnlyCollection<int> orderIds)
        {
            var result = new Dictionary<int, OrderStatus>();
            // Materialised once so the loop and the final UpdateOrderStatus work on the same
            // objects.
            var ordersToUpdate = _dao.GetInfoForUpdateStatus(orderIds).ToList();

            var idsWithPreliminaryPND = new List<int>();
            var idsToCancel = new List<int>();

            foreach (var orderDto in ordersToUpdate)
            {
                // A null snapshot throws before any write is sent, so nothing from the batch is
                // saved.
                if (orderDto == null)
                {
                    throw new InvalidOperationException();
                }

                // Cancelled orders are only collected here; the matching DAO calls happen after
                // the loop.
                if (orderDto.CancellationReasons.Any())
                {
                    if (orderDto.Status == OrderStatus.Cancelled)
                    {
                        idsWithPreliminaryPND.Add(orderDto.Id);
                    }
                    else
                    {
                        idsToCancel.Add(orderDto.Id);
                    }

                    // The indexer overwrites, so a repeated order id keeps the status from its
                    // last snapshot.
                    result[orderDto.Id] = OrderStatus.Cancelled;
                    continue;
                }

                // Same active-test filter and flag logic as the single-order overload above.
                var orderTests = orderDto.OrderTest
                .Where(x => x.TestType != TestType.Control
                            && x.Cancelled == false)
                .ToList();

                var allTestIsCancelled = orderDto.OrderTest.All(x => x.Cancelled == true);
                var anyWithStatusComplete = orderTests.Any(t => t.Status == TestStatus.Completed);
                var anyWithStatusPending = orderTests.Any(t => t.Status == TestStatus.Pending);
                var anyWithStatusPreliminary = orderTests.Any(t => t.Status == TestStatus.Preliminary);
                var anyWithStatusResend = orderTests.Any(t => t.Status == TestStatus.Resend);

                var setStatusComplete = allTestIsCancelled
                                        || (anyWithStatusComplete
                                            && !anyWithStatusPending
                                            && !anyWithStatusPreliminary
                                            && !anyWithStatusResend);

                var setStatusPending = !anyWithStatusComplete
                                       && !anyWithStatusPending
                                       && !anyWithStatusPreliminary;

                var setStatusPreliminary = !anyWithStatusComplete
                                              && !anyWithStatusPending
                                              && anyWithStatusPreliminary;

                var setStatusResend = !anyWithStatusPreliminary
                                       && (!anyWithStatusComplete && anyWithStatusPending
                                           || anyWithStatusComplete && anyWithStatusPending
                                           || anyWithStatusComplete && anyWithStatusResend);

                DateTime? date;
                OrderStatus orderStatus;

                if (setStatusComplete)
                {
                    orderStatus = OrderStatus.Completed;
                    date = orderTests.Max(
                    t => new DateTime?[] { t.ReleaseDate, t.PreliminaryReleasedDate }.Max());
                }
                else if (setStatusPending)
                {
                    orderStatus = OrderStatus.Pending;
                    date = null;
                }
                else if (setStatusPreliminary)
                {
                    orderStatus = OrderStatus.Preliminary;
                    date = null;
                }
                else if (setStatusResend)
                {
                    orderStatus = OrderStatus.Resend;
                    date = orderTests.Max(
                    t => new DateTime?[] { t.ReleaseDate, t.PreliminaryReleasedDate }.Max());
                }
                else
                {
                    orderStatus = OrderStatus.InProgress;
                    date = orderTests.Max(
                    t => new DateTime?[] { t.ReleaseDate, t.PreliminaryReleasedDate }.Max());
                }

                if (orderDto.OrderTest.All(t => t.TestType == TestType.Control))
                {
                    orderStatus = OrderStatus.Completed;
                }

                orderDto.CancelledDate = null;
                orderDto.Status = orderStatus;
                orderDto.HasPendingResults = anyWithStatusResend ? 1 : 0;
                orderDto.ReleasedDate = date;
                orderDto.OnlineAckDateTime = orderDto.Status != OrderStatus.Preliminary && setStatusPreliminary
                    ? null
                    : orderDto.OnlineAckDateTime;
                orderDto.OnlineAckUser = orderDto.Status != OrderStatus.Preliminary && setStatusPreliminary
                    ? null
                    : orderDto.OnlineAckUser;

                // Recorded after the Control-only override, so the result matches what is saved.
                result[orderDto.Id] = orderStatus;
            }

            // Cancellations go out first, then the pending-result clearing, then the status write.
            // The status write gets the whole list, including the cancelled orders, which the loop
            // left unchanged.
            _dao.CancelOrder(idsToCancel);
            _dao.UpdatePendingResult(idsWithPreliminaryPND, false);
            _dao.UpdateOrderStatus(ordersToUpdate);

            return result;
        }

        /// <summary>
        /// Stores the link on both sides: the order first, then the requisition pointing back to
        /// the order.
        /// </summary>
        public void SetRelatedEntry(int orderId, int requisitionId)
        {
            _dao.SetRelatedEntry(orderId, requisitionId);
            _daoRequisition.SetRelatedEntry(requisitionId, orderId);
        }

        /// <summary>
        /// Order ids for the given requisitions, as the order DAO finds them.
        /// </summary>
        public IEnumerable<int> GetOrderConvertedFromRequisition(IEnumerable<int> requisitionIds)
        {
            return _dao.GetOrderConvertedFromRequisition(requisitionIds);
        }

        public void AddInternalComment(IEnumerable<int> orderIds, OrderInternalCommentDTO orderInternalComment)
        {
            _dao.AddInternalComment(orderIds, orderInternalComment);
        }

        /// <summary>
        /// Adds one physician to every test of each given order.
        /// </summary>
        public void AddPhysicianToAllOrderTest(IEnumerable<int> orderIds, int physicianId)
        {
            _dao.AddPhysicianToAllOrderTest(orderIds, physicianId);
        }

        /// <summary>
        /// Many-to-many form: the DAO receives both lists.
        /// </summary>
        public void AddDocuments(List<int> orderIds, List<int> documentIds)
        {
            _dao.AddDocuments(orderIds, documentIds);
        }

        public void AddCases(List<int> orderIds, List<int> caseIds)
        {
            _dao.AddCases(orderIds, caseIds);
        }

        /// <summary>
        /// Works on the given order ids only; the DAO decides the primary physician.
        /// </summary>
        public void UpdatePrimaryPhysicianToOrder(IEnumerable<int> orderIds)
        {
            _dao?.UpdatePrimaryPhysicianToOrder(orderIds);
        }

        public void UpdatePhysicianToAllOrderTest(IEnumerable<int> orderIds)
        {
            _dao.UpdatePhysicianToAllOrderTest(orderIds);
        }

        public void UpdateTags(IEnumerable<int> orderIds, IEnumerable<int> tagIds)
        {
            _dao.UpdateTags(orderIds, tagIds);
        }

        /// <summary>
        /// Either an employee id or the nonLabEmp text is passed; both are forwarded unchanged.
        /// </summary>
        public void UpdateCollectedBy(IEnumerable<int> ids, int? employeeId, string nonLabEmp)
        {
            _dao.UpdateCollectedBy(ids, employeeId, nonLabEmp);
        }

        public bool CheckOrderOnHold(int orderId)
        {
            return _dao.CheckOrderOnHold(orderId);
        }

        /// <summary>
        /// Hands the ids to the DAO's on-hold filter and returns the ids it yields.
        /// </summary>
        public IEnumerable<int> FilterOrderByOnHold(IEnumerable<int> orderIds)
        {
            return _dao.FilterOrderByOnHold(orderIds);
        }

        /// <summary>
        /// Resends only the listed copies of one order; the overload below takes just order ids.
        /// </summary>
        public void ResendAdditionalCopies(int orderId, IEnumerable<int> additionalCopyIds)
        {
            _dao.ResendAdditionalCopies(orderId, additionalCopyIds);
        }

        public void ResendAdditionalCopies(IEnumerable<int> orderIds)
        {
            _dao.ResendAdditionalCopies(orderIds);
        }

        public IEnumerable<BatchExportDTO> GetDataBatch(IEnumerable<int> orderIds)
        {
            return _dao.GetDataBatch(orderIds);
        }

        /// <summary>
        /// Same batch export data, found by code instead of by order ids.
        /// </summary>
        public IEnumerable<BatchExportDTO> GetDataBatchByCode(string code)
        {
            return _dao.GetDataBatchByCode(code);
        }

        /// <summary>
        /// Forwards the ids and date to the DAO's export call of the same name.
        /// </summary>
        public void SendToPracticeFusion(IEnumerable<int> orderIds, DateTime date)
        {
            _dao?.SendToPracticeFusion(orderIds, date);
        }

        public IQueryable<OrderPickerDTO> GetPickerOrdersByIds(IEnumerable<int> orderIds)
        {
            return _dao?.GetPickerOrdersByIds(orderIds);
        }
        /// <summary>
        /// Picker rows for the orders linked to a case.
        /// </summary>
        public IQueryable<OrderPickerDTO> GetPickerOrdersByCaseId(int caseId)
        {
            return _dao?.GetPickerOrdersByCaseId(caseId);
        }
        public IEnumerable<OrderRequisitionDTO> GetOrderRequition(IEnumerable<int> orderIds)
        {
            return _dao.GetOrderRequition(orderIds);
        }

        public IEnumerable<int> GetOrdersWithMissingInfoupdated()
        {
            return _dao.GetOrdersWithMissingInfoupdated();
        }
        /// <summary>
        /// Order ids the DAO reports for the turnaround-time criteria in the DTO.
        /// </summary>
        public IEnumerable<int> GetOrdersWithTATViolation(TATViolationDTO dto)
        {
            return _dao.GetOrdersWithTATViolation(dto);
        }

        /// <summary>
        /// Sets the job status to Saved through UpdateOrderStatusJob, not through the
        /// UpdateOrderJobStatus calls above.
        /// </summary>
        public void ForceResetOrderJobStatus(IEnumerable<int> ordersIds)
        {
            _dao.UpdateOrderStatusJob(ordersIds, OrderRequisitionStatus.Saved);
        }

        /// <summary>
        /// Each ...ToFilter method returns a predicate over the vwOrders view built by the DAO;
        /// several can be applied to GetAllvwOrders and the result finished with
        /// ProjectionOrderViewSearch.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetOrdersTestTypeToFilter(IEnumerable<TestType> testTypes)
        {
            return _dao.GetOrdersTestTypeToFilter(testTypes);
        }

        public Expression<Func<vwOrders, bool>> GetOrdersEmployeeToFilter(IEnumerable<int> ids)
        {
            return _dao.GetOrdersEmployeeToFilter(ids);
        }

        public Expression<Func<vwOrders, bool>> GetOrdersWorksheetToFilter(IEnumerable<int> worksheetIds)
        {
            return _dao.GetOrdersWorksheetToFilter(worksheetIds);
        }

        public Expression<Func<vwOrders, bool>> GetOrdersInstrumentToFilter(IEnumerable<string> instruments)
        {
            return _dao.GetOrdersInstrumentToFilter(instruments);
        }

        public Expression<Func<vwOrders, bool>> GetOrdersPhysiciansToFilter(IEnumerable<int> physicianIds)
        {
            return _dao.GetOrdersPhysiciansToFilter(physicianIds);
        }

        public Expression<Func<vwOrders, bool>> GetOrdersTestToFilter(IEnumerable<int> testIds)
        {
            return _dao.GetOrdersTestToFilter(testIds);
        }

        /// <summary>
        /// Both range ends are passed as strings; how the range is compared is decided by the DAO.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetOrdersCodeRangeToFilter(string codeFrom, string codeTo)
        {
            return _dao.GetOrdersCodeRangeToFilter(codeFrom, codeTo);
        }

        /// <summary>
        /// Returns a function from a view query to OrderViewDTOs, applied after the filters.
        /// </summary>
        public Func<IQueryable<vwOrders>, IQueryable<OrderViewDTO>> ProjectionOrderViewSearch()
        {
            return _dao.ProjectionOrderViewSearch();
        }

        public Expression<Func<vwOrders, bool>> GetOrderFlagsToFilter(IEnumerable<string> flags)
        {
            return _dao.GetOrderFlagsToFilter(flags);
        }

        /// <summary>
        /// Parameterless predicate for orders held for results; the billing-hold one below works
        /// the same way.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetOrderHoldResultToFilter()
        {
            return _dao.GetOrderHoldResultToFilter();
        }

        public Expression<Func<vwOrders, bool>> GetOrderHoldBillingToFilter()
        {
            return _dao.GetOrderHoldBillingToFilter();
        }

        /// <summary>
        /// Base query over the vwOrders view for the filters above.
        /// </summary>
        public IQueryable<vwOrders> GetAllvwOrders()
        {
            return _dao.GetAllvwOrders();
        }

        public Expression<Func<vwOrders, bool>> GetOrderPendingResult()
        {
            return _dao.GetOrderPendingResult();
        }

        /// <summary>
        /// testTypes defaults to null and is passed on unchanged with the search filter.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetvWOrderFilter(OrderSearchFilter filter, IEnumerable<TestType> testTypes = null)
        {
            return _dao.GetvWOrderFilter(filter, testTypes);
        }

        /// <summary>
        /// Predicate over vwOrders built from the given id list.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetRefLabsFilter(IList<int> ids)
        {
            return _dao.GetRefLabsFilter(ids);
        }
    }
}
