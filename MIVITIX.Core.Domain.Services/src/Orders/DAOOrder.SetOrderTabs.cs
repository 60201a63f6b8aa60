/*
 * Handles the order form tab by tab: one query builds requisition rows for a set of orders, and
 * write methods each update one tab of a stored order. Each write loads the order by id, changes
 * fields directly or through Update* helpers, then calls _context.Update and BulkCommit.
 * SetOrderMain either edits an existing order or builds a new one with its tests. When buildLog is
 * set, it also fills the basic fields, sites, specimens and action logs, and copies answers from a
 * related requisition. It then saves, refreshes and writes Id and Code back into the DTO. The
 * backfill helpers copy only non-empty requisition answers, and only where the order's own answer
 * is missing or empty.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        #region Orders Versions 

        #region Read

        /// <summary>
        /// Returns one row per stored order whose id is in orderIds, so an empty list of ids gives
        /// an empty result. The query runs once, at ToList. Unit falls back to an empty string when
        /// the order has no room, and IsRequisition is false because these rows come from orders.
        /// </summary>
        public IEnumerable<OrderRequisitionDTO> GetOrderRequition(IEnumerable<int> orderIds)
        {
            IQueryable<Order> orders = GetAll().Where(t => orderIds.Contains(t.Id));

            return orders.Select(t => new OrderRequisitionDTO()
            {
                Id = t.Id,
                Code = t.CodeValue,
                Client = t.PatientClient.Name,
                Unit = t.PatientRoom != null ? t.PatientRoom.Unit.Name : string.Empty,
                LastName = t.PatientLastName,
                FirstName = t.PatientFirstName,
                BirthDate = t.Patient.BirthDate,
                PatientCode = t.Patient.Code,
                OrderDate = t.OrderDate,
                Comments = t.ReportComment,
                Status = t.Status,
                CollectionDate = t.CollectionDate,
                IsRequisition = false
            }).ToList();
        }

        #endregion

        #region Write 

        /// <summary>
        /// Overwrites all four comment fields from the DTO, null values included. Internal comments
        /// go through UpdateInternalComments, and everything is saved in a single commit.
        /// </summary>
        public void SetOrderComments(int orderId, OrderCommentsDTO dto)
        {
            var entity = GetById(orderId);

            entity.ReportComment = dto.ReportComments;
            entity.RequisitionComments = dto.RequisitionComments;
            entity.RefLabRequisitionComments = dto.RefLabRequisitionComments;
            entity.OrderEntryAlert = dto.AlertComments;
            UpdateInternalComments(entity, dto);

            _context.Update(entity);
            _context.BulkCommit();
        }

        public void SetOrderMedicalNotes(int orderId, string medicalNotes)
        {
            var entity = GetById(orderId);
            entity.MedicalNotes = medicalNotes;
            _context.Update(entity);
            _context.BulkCommit();
        }

        public void SetOrderBilling(int orderId, OrderBillingDTO dto)
        {
            var entity = GetById(orderId);
            entity.BillingInfoType = dto.BillingType;
            entity.BillingPriorAuthorization = dto.PriorAuthorization;
            _context.Update(entity);
            _context.BulkCommit();
        }

        /// <summary>
        /// Document links are changed only through UpdateDocuments, then saved in one commit.
        /// </summary>
        public void SetOrderDocuments(int orderId, IList<int> documentIds)
        {
            var entity = GetById(orderId);

            UpdateDocuments(entity, documentIds);

            _context.Update(entity);
            _context.BulkCommit();
        }

        public void SetOrderCases(int orderId, IList<int> caseIds)
        {
            var entity = GetById(orderId);

            UpdateCases(entity, caseIds);

            _context.Update(entity);
            _context.BulkCommit();
        }

        /// <summary>
        /// A null orderId creates a new order, and any other value edits that order. The return
        /// value is the saved order's id, and the same id plus its code are also written into dto.
        /// </summary>
        public int SetOrderMain(int? orderId, OrderMainTabDTO dto, bool buildLog)
        {
            Order entity;

            if (orderId != null) // Si es una Modificación de Orden
            {
                entity = GetById(orderId.Value);

                // buildLog selects the test path: false uses UpdateTestsFromInsert and true uses
                // UpdateTests.
                if (!buildLog)
                    UpdateTestsFromInsert(entity, dto.TestsDto);
                else
                    UpdateTests(entity, dto.TestsDto);

                // The test changes are committed here as their own step, before the advanced
                // fields, physicians and cancellation reasons are applied. A failure in the later
                // steps therefore leaves the tests already saved.
                _context.BulkCommit();

                BuildMainTabAdvanced(entity, dto.PatientId);

                UpdatePhysicians(entity, dto.Physicians);
                UpdateCancellationReasons(entity, dto.CancellationReasons);
            }
            else
            {
                entity = new Order();
                // New orders always start with HasPendingResults set to 1.
                entity.HasPendingResults = 1;

                // When TestsDto is null, Tests is left unassigned on the new order.
                if (dto.TestsDto != null)
                {
                    var tests = new List<M2MOrderTest>();

                    foreach (var orderTest in dto.TestsDto)
                    {
                        tests.Add(BuildOrderTest(orderTest));
                    }

                    entity.Tests = tests;
                }
            }

            // This block runs for both new and existing orders whenever buildLog is true.
            if (buildLog)
            {
                BuildMainTabBasic(entity, dto);
                UpdateCollectionSites(entity, dto.CollectionSitesIds);
                UpdateSpecimen(entity, dto.SpecimensDto);
                BuildActionLogs(entity, dto);
                // Nothing is backfilled when RelatedEntryId is null or 0 (see UpdateAOEs).
                UpdateAOEs(entity.Id, dto.RelatedEntryId);
            }

            if (orderId != null)
                _context.Update(entity);
            else
                _context.Insert(entity);
            // This second commit saves everything done since the commit above, or the whole new
            // order graph.
            _context.BulkCommit();
            _context.RefreshServer(entity);

            // Id and CodeValue are read after RefreshServer, so the caller gets the values held by
            // the stored entity.
            dto.Id = entity.Id;
            dto.Code = entity.CodeValue;
            return entity.Id;
        }

        /// <summary>
        /// A null or zero requisition id means there is no related entry. Test-level answers are
        /// copied before test-type answers.
        /// </summary>
        private void UpdateAOEs(int orderId, int? requisitionId)
        {
            if (requisitionId == null || requisitionId == 0) return;

            BackfillOrderTestAnswers(orderId, requisitionId.Value);
            BackfillOrderTestTypeAnswers(orderId, requisitionId.Value);
        }

        /// <summary>
        /// Answers are matched by QuestionId alone. ToDictionary throws if the order already holds
        /// two answers for the same question. For example, if the requisition has Q5 "A" and the
        /// order has Q5 "", the order's Q5 becomes "A". A requisition Q7 that the order lacks is
        /// inserted as a new active answer.
        /// </summary>
        private void BackfillOrderTestTypeAnswers(int orderId, int requisitionId)
        {
            var orderTestTypeRepo = _context.GetRepository<OrderTestTypeAnswer>();
            var requisitionRepo = _context.GetRepository<RequisitionTestTypeAnswer>();

            // PERFORMANCE BOOST: Load existing answers into a dictionary to avoid N+1 queries inside the loop
            var existingOrderAnswersDict = orderTestTypeRepo.GetAll()
                .Where(x => x.OrderId == orderId)
                .ToList()
                .ToDictionary(x => x.QuestionId, x => x);

            // Process filled requisition answers
            var requisitionAnswers = requisitionRepo.GetAll()
                .Where(x => x.RequisitionId == requisitionId && x.Text != null && x.Text != "")
                .ToList();

            // Order answers that already have text are kept even when the requisition text
            // differs.
            foreach (var reqTypeAnswer in requisitionAnswers)
            {
                if (!existingOrderAnswersDict.TryGetValue(reqTypeAnswer.QuestionId, out var existingOrderAnswer))
                {
                    // Insert: Order test is missing this answer for this test type
                    _context.Insert(new OrderTestTypeAnswer
                    {
                        OrderId = orderId,
                        QuestionId = reqTypeAnswer.QuestionId,
                        Text = reqTypeAnswer.Text,
                        Active = true
                    });
                }
                else
                {
                    // Edit: Order test answer exists, but its text is empty while requisition answer is filled
                    if (string.IsNullOrEmpty(existingOrderAnswer.Text))
                    {
                        // The tracked entity is changed in place and marked for update. Saving
                        // happens at the caller's final BulkCommit.
                        existingOrderAnswer.Text = reqTypeAnswer.Text;
                        _context.Update(existingOrderAnswer);
                    }
                }
            }
        }

        /// <summary>
        /// Answers are matched by the (QuestionId, TestId) pair, so the same question under two
        /// tests counts as two separate answers. A duplicate pair among the order's answers makes
        /// ToDictionary throw.
        /// </summary>
        private void BackfillOrderTestAnswers(int orderId, int requisitionId)
        {
            var orderAnswerRepo = _context.GetRepository<OrderAnswer>();
            var requisitionAnswerRepo = _context.GetRepository<RequisitionAnswer>();

            // PERFORMANCE BOOST: To avoid N+1 queries, load all existing answers for this order into a 
            // dictionary keyed by (QuestionId, TestId)
            var existingOrderAnswersDict = orderAnswerRepo.GetAll()
                .Where(x => x.OrderId == orderId)
                .ToList()
                .ToDictionary(x => (x.QuestionId, x.TestId), x => x);

            // Null and empty requisition texts are filtered out in the query, so they never insert
            // an empty answer or clear an existing one.
            var requisitionAnswers = requisitionAnswerRepo.GetAll()
                .Where(x => x.RequisitionId == requisitionId && x.Text != null && x.Text != "")
                .ToList();

            foreach (var reqTestAnswer in requisitionAnswers)
            {
                var key = (reqTestAnswer.QuestionId, reqTestAnswer.TestId);

                if (!existingOrderAnswersDict.TryGetValue(key, out var existingOrderAnswer))
                {
                    // Insert: Order test is missing this answer
                    _context.Insert(new OrderAnswer
                    {
                        OrderId = orderId,
                        QuestionId = reqTestAnswer.QuestionId,
                        TestId = reqTestAnswer.TestId,
                        Text = reqTestAnswer.Text,
                        Active = true
                    });
                }
                else
                {
                    // Edit: Order test answer exists, but its text is empty while requisition answer is filled
                    if (string.IsNullOrEmpty(existingOrderAnswer.Text))
                    {
                        // The change is only staged here and persisted by the commit in
                        // SetOrderMain.
                        existingOrderAnswer.Text = reqTestAnswer.Text;
                        _context.Update(existingOrderAnswer);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one order action log to the order's collection, which is saved with the order. It
        /// also inserts a separate patient action log through its repository. Both logs use type
        /// AG, location OE and dto.CreatedById as the employee.
        /// </summary>
        private void BuildActionLogs(Order entity, OrderMainTabDTO dto)
        {
            // Creates the collection when it is missing, so the Add below cannot fail on a null
            // collection.
            if (entity.OrderActionLogs == null)
                entity.OrderActionLogs = new List<OrderActionLog>();

            var actionLog = new OrderActionLog
            {
                Type = ActionType.AG,
                DateTime = System.DateTime.Now,
                LocationType = LocationType.OE,
                EmployeeId = dto.CreatedById
            };
            entity.OrderActionLogs.Add(actionLog);

            var auditLog = new PatientActionLog
            {
                PatientId = dto.PatientId,
            };
            auditLog.Type = ActionType.AG;
            // DateTime.Now is local time and is read again here, so the two logs' timestamps can
            // differ slightly.
            auditLog.DateTime = System.DateTime.Now;
            auditLog.LocationType = LocationType.OE;
            auditLog.EmployeeId = dto.CreatedById;

            _context.GetRepository<PatientActionLog>()
                .Insert(auditLog);
        }
        #endregion
    }
}
#endregion
