/*
 * Reads and updates orders and the rows linked to them (order tests, pathology prefixes,
 * additional fees, internal comments, signatures) through a single unit of work held for the life
 * of the service. Reads project entities straight into DTOs with the shared AutoMapper
 * configuration, so most getters return deferred queries that run only when enumerated. Methods
 * taking many ids split them into chunks and issue one query per chunk, then merge the results.
 * Writes either edit loaded entities and call Commit or BulkCommit, or use Update with a predicate
 * and a member-initializer that names only the columns to set. The static
 * AddOrUpdateInternalComment builds DTOs whose Id decides whether AddOrUpdateInternalComments
 * later inserts or updates them.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    public class OrderServices : IOrderServices, IDisposable, IInternalCommentService<OrderInternalCommentDTO>

    {
        /// <summary>
        /// Every method reads and writes through this unit of work; it is disposed with the
        /// service.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Builds its own EfUnitOfWork from the connection string, so this instance owns it
        /// outright.
        /// </summary>
        public OrderServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Uses a unit of work supplied by the caller, which lets several services share one
        /// context.
        /// </summary>
        public OrderServices(IUnitOfWork context)
        {
            _context = context;
        }

        public void Dispose()
        {
            // Disposes whichever unit of work is held, including one passed in through the
            // constructor, so a shared context must not be used after this service is disposed.
            _context?.Dispose();
        }

        public IQueryable<OrderResultDTO> GetOrderResults(IEnumerable<int> ids)
        {
            // Each chunk becomes its own projected query; SelectMany joins them in memory, and
            // AsQueryable only wraps that merged sequence, so further LINQ on the result runs in
            // memory, not in the database.
            return ids
                .Split()
                .SelectMany(chunk => _context.GetRepository<Order>()
                    .GetAll()
                    .Where(x => chunk.Contains(x.Id))
                    .ProjectTo<OrderResultDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                )
                .AsQueryable();
        }

        public IQueryable<OrderResultDTO> GetOrderResultsFromView(IEnumerable<int> ids)
        {
            // Same chunked lookup as GetOrderResults by ids, but it reads from the vwOrders view
            // instead of the Order table.
            return ids
                .Split()
                .SelectMany(chunk => _context.GetRepository<vwOrders>()
                    .GetAll()
                    .Where(x => chunk.Contains(x.Id))
                    .ProjectTo<OrderResultDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                )
                .AsQueryable();
        }

        public IQueryable<OrderResultDTO> GetOrderResults(
            global::System.Linq.Expressions.Expression<Func<OrderResultDTO, bool>> filter)
        {
            // The filter is written against OrderResultDTO and is applied after ProjectTo, so it
            // composes into the projected query and is translated together with the mapping.
            return _context.GetRepository<Order>().GetAll()
                .ProjectTo<OrderResultDTO>(DataAccessMapper.Instance.ConfigurationProvider).Where(filter);
        }

        public IQueryable<OrderResultDTO> GetOrderResultsFromView(
            global::System.Linq.Expressions.Expression<Func<OrderResultDTO, bool>> filter)
        {
            return _context.GetRepository<vwOrders>().GetAll()
                .ProjectTo<OrderResultDTO>(DataAccessMapper.Instance.ConfigurationProvider).Where(filter);
        }

        public OrderInterfaceDTO GetOrderInterfaceDtoByCode(string orderCode)
        {
            // Only active orders are searched; returns null when no active order has the code, and
            // the first match when several do.
            return _context.GetRepository<Order>().GetActives().Where(x => x.CodeValue == orderCode)
                .ProjectTo<OrderInterfaceDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .FirstOrDefault();
        }

        public void UpdateOrderTestsByTestInterfaceDTO(IEnumerable<TestInterfaceDTO> orderTests)
        {
            // The input is materialized once so it can be searched repeatedly inside the loop
            // below.
            var ordersToUpdate = orderTests.ToList();
            var orderTestsToUpdateIds = ordersToUpdate.Select(x => x.Id).ToList();

            // Entities are fetched by id chunk; ids with no row are simply not returned and
            // nothing is changed for them.
            foreach (var entity in orderTestsToUpdateIds.Split().SelectMany(chunks => _context.GetRepository<M2MOrderTest>().GetById(chunks)))
            {
                // If the input holds the same id twice, only the first DTO's values are applied.
                var orderTestToUpdate = ordersToUpdate.FirstOrDefault(x => x.Id == entity.Id);
                if (orderTestToUpdate == null) continue;

                entity.ClinicalRangeComment = orderTestToUpdate.ClinicalRangeComment;
                entity.MarkedForRerun = orderTestToUpdate.MarkedForRerun;
            }

            // All edits from every chunk are saved together in one bulk commit after the loop.
            _context.BulkCommit();
        }

        public void MarkForRerun(IEnumerable<int> orderIds, IEnumerable<int> instrumentIds)
        {
            // Unlike the other bulk writers, this saves once per chunk, so chunks already
            // processed stay committed if a later chunk fails.
            foreach (var chunk in orderIds.Split())
            {
                // A test qualifies only when it is active, belongs to an order in the chunk, is
                // Finalized or ResultReceived, and its test is linked to at least one of the given
                // instruments; e.g. a Pending test on a matching instrument is left alone.
                var orderTests = _context.GetRepository<M2MOrderTest>().GetActives()
                    .Where(ot => chunk.Contains(ot.OrderId)
                                    && (ot.Status == TestStatus.Finalized || ot.Status == TestStatus.ResultReceived)
                                    && ot.Test.Instruments.Any(i => instrumentIds.Contains(i.InstrumentId)))
                    .ToList();

                foreach (var orderTest in orderTests)
                {
                    orderTest.MarkedForRerun = true;
                }

                _context.BulkCommit();
            }
        }

        /// <summary>
        /// Returns every cancelled order test for the given orders, built from one query per chunk
        /// and materialized into a single list.
        /// </summary>
        public IList<OrderCanceledTestDTO> GetOrderCanceledTests(IEnumerable<int> orderIds) => 
            orderIds
            .Split()
            .SelectMany(chunks => _context.GetRepository<M2MOrderTest>().GetAll(false)
                .Where(t => chunks.Contains(t.OrderId) && t.Cancelled)
                .ProjectTo<OrderCanceledTestDTO>(DataAccessMapper.Instance.ConfigurationProvider))
                .ToList();

        public void SetPrintedLabel(int id)
        {
            // Looks up by primary key; a missing order makes the call a silent no-op.
            var order = _context.GetRepository<Order>().GetById(id);
            if (order == null)
            {
                return;
            }
            order.PrintedLabels = true;
            _context.Commit();
        }

        public void SetPrintedLabel(string code)
        {
            // Takes the first order whose code matches, searching through GetAll rather than
            // GetActives; does nothing when no order has the code.
            var order = _context.GetRepository<Order>()
                .GetAll()
                .FirstOrDefault(x => x.CodeValue == code);

            if (order == null)
            {
                return;
            }

            order.PrintedLabels = true;
            _context.Commit();
        }

        /// <summary>
        /// This and the getters below return deferred queries; an unknown order id yields an empty
        /// sequence, not an error.
        /// </summary>
        public IEnumerable<CollectionSiteDTO> GetCollectionSites(int orderId) =>
            _context.GetRepository<Order>().GetAll(false)
            .Where(x => x.Id == orderId).SelectMany(t => t.CollectionSites).
            ProjectTo<CollectionSiteDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        public IEnumerable<LifeStageDTO> GetLifeStages(int orderId) =>
            _context
            .GetRepository<Order>()
            .GetAll(false)
            .Where(x => x.Id == orderId)
            .SelectMany(t => t.LifeStages)
            .ProjectTo<LifeStageDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        public IEnumerable<OrderSpecimenDTO> GetSpeciments(int orderId) =>
            _context.GetRepository<Order>().GetAll(false)
            .Where(x => x.Id == orderId).SelectMany(t => t.Specimens)
            .ProjectTo<OrderSpecimenDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        public IEnumerable<AdditionalFeeOrderDTO> GetAdditionalFees(int orderId) =>
            _context.GetRepository<Order>().GetAll(false)
            .Where(x => x.Id == orderId)
            .SelectMany(t => t.AdditionalFees)
            .ProjectTo<AdditionalFeeOrderDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        public IEnumerable<M2MOrderMedicationDTO> GetMedications(int orderId) =>
            _context.GetRepository<Order>().GetAll(false)
            .Where(x => x.Id == orderId).SelectMany(t => t.Medications)
            .ProjectTo<M2MOrderMedicationDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        public IEnumerable<DiagnosisControlDTO> GetDiagnosis(int orderId) =>
            _context.GetRepository<Order>().GetAll(false)
            .Where(x => x.Id == orderId).SelectMany(t => t.BillingDiagnoses)
            .ProjectTo<DiagnosisControlDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        public IEnumerable<PathologyPrefixDTO> GetOrderPrefix(int orderId) =>
           _context.GetRepository<Order>().GetAll(false)
            .Where(x=>x.Id==orderId).SelectMany(t=>t.PrefixesPathology)
            .ProjectTo<PathologyPrefixDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        public void UpdateOrderPrefix(IEnumerable<int> ids, IEnumerable<int> selectedIds)
        {
            // Materialized once because it is searched for every order and used in Except below.
            var prefixSelected = selectedIds.ToList();

            // The whole id list is loaded into memory first so the loop can change each order's
            // prefix collection freely.
            foreach (var requisition in ids.Split().SelectMany(range => _context.GetRepository<Order>().GetById(range).ToList()).ToList())
            {
                // Prefixes the order already has that are also selected; these are kept untouched.
                var reqPrefixes = requisition.PrefixesPathology
                    .Where(x => prefixSelected.Contains(x.Id))
                    .ToList();

                //Delete the prefixes from the requisition that were not selected
                foreach (var reqPrefix in requisition.PrefixesPathology.Except(reqPrefixes).ToList())
                {
                    requisition.PrefixesPathology.Remove(reqPrefix);
                }

                //Add the new prefix selected
                var prefIdsToAdd = prefixSelected.Except(reqPrefixes.Select(x => x.Id)).ToList();

                var newPrefixes = _context.GetRepository<PathologyPrefix>().GetById(prefIdsToAdd).ToList();

                if (prefIdsToAdd.Any())
                {
                    foreach (var newPrefix in newPrefixes)
                    {
                        requisition.PrefixesPathology.Add(newPrefix);
                    }
                }
            }
            
            // Additions and removals for all orders are saved in one bulk commit; an empty
            // selection clears every prefix from the given orders.
            _context.BulkCommit();
        }

        public void UpdateOrderAdditionalFees(IEnumerable<int> orderIds, IEnumerable<int> selectedIds)
        {
            var selectedFeeIds = selectedIds.ToList();
            var ids = orderIds.ToList();

            // All existing fee links for all given orders are loaded in one chunked pass, so the
            // per-order loop below works only on memory.
            var fees = ids
                .Split()
                .SelectMany(range => _context.GetRepository<M2MBillingAditionalFeeOrder>()
                    .GetAll(false)
                    .Where(t => range.Contains(t.OrderId))
                    .ToList())
                .ToList();

            foreach (var orderId in ids)
            {
                var orderFees = fees.Where(x => x.OrderId == orderId).ToList();
                // Links whose fee id is in the selection are kept; any other link for this order
                // is deleted next.
                var feesToMaintain = orderFees.Where(x => selectedFeeIds.Contains(x.AditionalFeeId)).ToList();

                // The delete list is copied first so the loop does not iterate a sequence derived
                // from the data it changes. Example: order 7 has fees {4, 5}, selection {5, 6}:
                // the link to fee 4 is deleted.
                foreach (var item in orderFees.Except(feesToMaintain).ToList())
                {
                    _context.Delete<M2MBillingAditionalFeeOrder>(item);
                }

                var existingFeeIds = feesToMaintain.Select(x => x.AditionalFeeId).ToList();

                // Continuing the example, the selected ids not already linked give {6}, so one new
                // active link for order 7 and fee 6 is inserted.
                foreach (var id in selectedFeeIds.Except(existingFeeIds).ToList())
                {
                    var newFee = new M2MBillingAditionalFeeOrder
                    {
                        AditionalFeeId = id,
                        OrderId = orderId,
                        Active = true
                    };

                    _context.Insert(newFee);
                }
            }

            // All deletions and inserts for all orders are saved together; an empty selection
            // removes every fee link from the listed orders.
            _context.BulkCommit();
        }

        public void UpdateStatusNonBillableOrder(int orderId, bool nonBillableOrder)
        {
            // Sets only NonBillable on the matching order; the other properties in the initializer
            // are not written.
            _context.Update<Order>(x => x.Id == orderId,
                                   order => new Order { NonBillable = nonBillableOrder });
        }

        public void UpdateStatusPatientResponsabilityOrder(int orderId, bool statusPatientResp)
        {
            // Sets only the PatientResponsability flag on the order with the given id.
            _context.Update<Order>(x => x.Id == orderId,
                                   order => new Order { PatientResponsability = statusPatientResp });
        }

        public bool GetStatusNonBillableOrder(int orderId)
            => _context.GetRepository<Order>().GetAll(false)
                .Where(x => x.Id == orderId)
                .Select(x => x.NonBillable)
                .Single();

        public OrderRequisitionStatus GetOrderStatusJob(int orderId)
            => _context.GetRepository<Order>().GetAll(false)
                .Where(x => x.Id == orderId)
                .Select(x => x.OrderStatusJob)
                .Single();

        public void ResetOrdersSentToReferenceLabData(IEnumerable<int> orderIds)
        {
            foreach (var chunk in orderIds.Split())
            {
                // Only order tests whose reference lab status is Sent are matched; they return to
                // Requested and their sent date is cleared, so they can be picked up for sending
                // again.
                _context.Update<M2MOrderTest>(ot => chunk.Contains(ot.OrderId) && ot.ReferenceLabStatus == ReferenceLabStatus.Sent,
                                              ot => new M2MOrderTest
                                              {
                                                  SentToReferenceLabDate = null,
                                                  ReferenceLabStatus = ReferenceLabStatus.Requested
                                              });
            }

            // A single Commit follows the per-chunk updates.
            _context.Commit();
        }

        public void ResetResultSentFromReferenceLabData(IEnumerable<int> orderIds)
        {
            foreach (var chunk in orderIds.Split())
            {
                // Only rows whose results were sent are matched, whatever their send status; their
                // result status goes back to Requested with the results date cleared.
                _context.Update<M2MOrderTest>(ot => chunk.Contains(ot.OrderId) && ot.ReferenceLabResultStatus == ReferenceLabStatus.Sent,
                                              ot => new M2MOrderTest
                                              {
                                                  ResultsSentFromReferenceLabDate = null,
                                                  ReferenceLabResultStatus = ReferenceLabStatus.Requested
                                              });
            }

            _context.Commit();
        }


        public void SetOrderComments(IEnumerable<int> orderIds, OrderCommentsDTO dto)
        {
            // All four comment fields are overwritten on every listed order with the DTO values,
            // including nulls, so a field left empty in the DTO clears it.
            _context.Update<Order>(x=>orderIds.Contains(x.Id),
                            requisition =>
                            new Order
                            {
                                ReportComment = dto.ReportComments,
                                RequisitionComments = dto.RequisitionComments,
                                RefLabRequisitionComments = dto.RefLabRequisitionComments,
                                OrderEntryAlert = dto.AlertComments,
                            });

            if (dto.OrderInternalComments != null && dto.OrderInternalComments.Any())
            {
                // Each internal comment is copied once per order, so 2 comments for 3 orders
                // produce 6 rows, all inserted in one bulk operation.
                var internalComments = dto.OrderInternalComments.SelectMany(internalComment => orderIds.Select(orderId => new OrderInternalComment
                    {
                        OrderId = orderId,
                        EmployeeId = internalComment.EmployeeId,
                        Text = internalComment.Text,
                        Date = internalComment.Date,
                        Origin = internalComment.Origin,
                        OtherUser = internalComment.OtherUser
                    }));

                _context.BulkInsertMultiple(internalComments);
            }
        }
        /// <summary>
        /// Gets the medical notes associated with the specified order order identifier.
        /// </summary>
        /// <param name="orderId">The order order identifier.</param>
        public string GetOrderMedicalNotes(int orderId)
        {
            // Returns null when the order does not exist or has no notes, instead of throwing as
            // the status getters do.
            return _context.GetRepository<Order>().GetAll(false)
                .Where(x => x.Id == orderId)
                .Select(x => x.MedicalNotes)
                .SingleOrDefault();
        }


        public void SetOrderMedicalNotes(int orderId, string medicalNotes)
        {
            // Writes only the MedicalNotes column of the matching order.
            _context.Update<Order>(x => x.Id == orderId,
                            order=>
                                new Order
                                    {
                                        MedicalNotes = medicalNotes,
                                    });
        }

        /// <summary>
        /// Produces a list holding exactly one DTO, ready to pass to AddOrUpdateInternalComments.
        /// </summary>
        public static IEnumerable<OrderInternalCommentDTO> AddOrUpdateInternalComment(int orderId, IEnumerable<OrderInternalCommentDTO> internalComments, string internalComment, LocationType origin, int? userId)
        {
            var comments = new List<OrderInternalCommentDTO>();


            // Reuses the last comment from this origin by this user, so that user keeps a single
            // comment per origin. Because the DTO is a class, the found item is edited in place
            // and the caller's collection sees the change too. A new DTO keeps Id 0, which marks
            // it for insertion later.
            var updatCommentDto = internalComments.LastOrDefault(c => c.Origin == origin && c.EmployeeId == userId) ??
                               new OrderInternalCommentDTO { OrderId = orderId, Origin = origin, Active = true };

            updatCommentDto.Text = internalComment;
            updatCommentDto.EmployeeId = userId;
            // The timestamp is refreshed on every edit, in UTC.
            updatCommentDto.Date = DateTime.UtcNow;

            comments.Add(updatCommentDto);

            return comments;
        }


        public void AddOrUpdateInternalComments(IEnumerable<OrderInternalCommentDTO> internalComments)
        {
            var incomments = internalComments.ToList();
            // Id 0 marks a comment that has no row yet; every other id is treated as an existing
            // row to update.
            var newInternalComments = incomments.Where(x => x.Id == 0).ToList();
            var oldintComments = incomments.Except(newInternalComments).ToList();

            // Existing rows are loaded by chunks of ids in one pass before the loop matches them
            // up.
            var entities = oldintComments.Select(x => x.Id).Split()
                .SelectMany(chunk => _context.GetRepository<OrderInternalComment>().GetById(chunk)).ToList();
            foreach (var internalComment in oldintComments)
            {
                // Ids with no matching row are skipped, so updating a deleted comment does
                // nothing.
                var tempentity = entities.SingleOrDefault(x => x.Id == internalComment.Id);

                if (tempentity != null)
                {

                    tempentity.EmployeeId = internalComment.EmployeeId;
                    tempentity.Text = internalComment.Text;
                    tempentity.Date = internalComment.Date;
                    tempentity.Origin = internalComment.Origin;
                    tempentity.OtherUser = internalComment.OtherUser;
                }

            }
            foreach (var newintComment in newInternalComments)
            {
                var entity = new OrderInternalComment
                {
                    OrderId = newintComment.OrderId,
                    EmployeeId = newintComment.EmployeeId,
                    Text = newintComment.Text,
                    Date = newintComment.Date,
                    Origin = newintComment.Origin,
                    OtherUser = newintComment.OtherUser
                };
                _context.Insert(entity);
            }
            // Updates and inserts are saved together in one bulk commit.
            _context.BulkCommit();
        }

        public void UpdateBillingStatus(int orderId,BillingStatus billingStatus)
        {
            // Only BillingStatus is written on the matching order.
            _context.Update<Order>(x=>x.Id==orderId,
                            order=> 
                            new Order{
                                BillingStatus = billingStatus
                            });
        }


        #region InternalComments
        /// <summary>
        /// Newest comments come first, ordered by descending Id rather than by Date.
        /// </summary>
        public IQueryable<OrderInternalCommentDTO> GetInternalComments(int relationId) =>
            _context.GetRepository<OrderInternalComment>()
                .GetAll().Where(t => t.OrderId == relationId)
                .OrderByDescending(x => x.Id)
                    .ProjectTo<OrderInternalCommentDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        public void AddInternalComment(int entityId, InternalCommentDTO internalComment)
        {
            // Single comments are always created active.
            var objectToAdd = new OrderInternalComment
            {
                OrderId = entityId,
                Date = internalComment.Date,
                EmployeeId = internalComment.EmployeeId,
                Origin = internalComment.Origin,
                OtherUser = internalComment.OtherUser,
                Text = internalComment.Text,
                Active = true
            };

            _context.Insert(objectToAdd);
            // Saved immediately, so the comment exists as soon as this call returns.
            _context.Commit();
        }

        public void AddMultipleInternalComment(IList<int> entityIds, InternalCommentDTO internalComment)
        {
            var objectsToAdd = new List<OrderInternalComment>();
            foreach (var entityId in entityIds)
            {
                // One identical active comment is built for each entity id; duplicate ids produce
                // duplicate rows.
                var objectToAdd = new OrderInternalComment
                {
                    OrderId = entityId,
                    Date = internalComment.Date,
                    EmployeeId = internalComment.EmployeeId,
                    Origin = internalComment.Origin,
                    OtherUser = internalComment.OtherUser,
                    Text = internalComment.Text,
                    Active = true
                };

                objectsToAdd.Add(objectToAdd);
            }

            // All rows go in one bulk insert, and no Commit call follows here.
            _context.BulkInsertMultiple(objectsToAdd);
        }
        #endregion

        public OrderSignedDTO GetOrderSigned(int orderId) =>
            _context.GetRepository<M2MOrderSignatureImages>().GetAll(false).Where(t => t.OrderId == orderId)
                .ProjectTo<OrderSignedDTO>(DataAccessMapper.Instance.ConfigurationProvider).FirstOrDefault();


    }
}
