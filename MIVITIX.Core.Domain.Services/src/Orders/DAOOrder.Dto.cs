/*
 * Keeps an order's additional copies, documents and cases in step with the lists a client submits,
 * and builds read-side DTOs from a stored order. Each update method splits the stored items by id
 * into those to keep, remove and add. Additional copies are written through their own repository
 * with delete, insert and update calls, while documents and cases are changed only on the order
 * entity's collections. The read methods load the order with GetById and then project, map by hand
 * or wrap the result as a queryable. UpdateOrderStatusJob instead writes a single column to many
 * orders per batch with a set-based update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Projections;
using System.Linq.Expressions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder
    {
        /// <summary>
        /// Syncs the stored copies of the order with dto.AdditionalCopies in three steps: delete
        /// the copies that were left out, insert the unknown ones and overwrite the known ones.
        /// </summary>
        private void UpdateAdditionalCopies(Order entity, OrderDTO dto)
        {
            var orderAdditionalCopyRepository = _context.GetRepository<OrderAdditionalCopy>();

            // The first ToList loads this order's stored copies so the submitted-id check runs in
            // memory; the second fixes the list before any Delete runs. For example, with stored
            // ids 1, 2 and 3 and submitted ids 2 and 0, copies 1 and 3 are deleted.
            foreach (var item in orderAdditionalCopyRepository.GetAll(false)
                         .Where(x => x.OrderId == entity.Id).ToList()
                         .Where(x => dto.AdditionalCopies != null && dto.AdditionalCopies.All(c => c.Id != x.Id)).ToList())
            {
                orderAdditionalCopyRepository.Delete(item);
            }

            // The delete pass removes nothing when the submitted list is null; the method then returns here.
            if (dto.AdditionalCopies == null)
                return;

            foreach (var m2m in dto.AdditionalCopies)
            {
                // A submitted copy counts as existing only if both its Id and its OrderId match a
                // stored row; anything else takes the insert branch.
                var orderTest = orderAdditionalCopyRepository.GetAll(false).FirstOrDefault(x => x.Id == m2m.Id && x.OrderId == m2m.OrderId);

                if (orderTest == null)
                {
                    // A new copy takes its OrderId from the order DTO rather than from the copy
                    // DTO, and it is always created active.
                    var newAdditionalCopy = new OrderAdditionalCopy()
                    {
                        Status = m2m.Status,
                        Email = m2m.Email,
                        Fax = m2m.Fax,
                        Attention = m2m.Attention,
                        Body = m2m.Body,
                        DestinationId = m2m.DestinationId,
                        SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests,
                        OrderId = dto.Id,
                        Active = true,
                    };

                    if (m2m.Tests != null)
                    {
                        newAdditionalCopy.Tests = m2m.Tests.Select(BuildTestSelected).ToList();
                    }

                    // The new copy is added to the order's collection and also passed to the
                    // repository's Insert.
                    entity.AdditionalCopies.Add(newAdditionalCopy);
                    orderAdditionalCopyRepository.Insert(newAdditionalCopy);
                }
                else
                {
                    // Only these fields are overwritten on an existing copy; its Active flag and
                    // OrderId keep their stored values.
                    orderTest.Status = m2m.Status;
                    orderTest.Email = m2m.Email;
                    orderTest.Attention = m2m.Attention;
                    orderTest.Body = m2m.Body;
                    orderTest.DestinationId = m2m.DestinationId;
                    orderTest.Fax = m2m.Fax;
                    orderTest.SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests;

                    // The selected tests are synced only when the stored copy already has a Tests
                    // collection and Tests were submitted; the submitted Tests are then read with ToList.
                    if (orderTest.Tests != null && m2m.Tests != null)
                    {
                        UpdateAdditionalCopySelectedTests(orderTest, m2m.Tests.ToList());
                    }

                    orderAdditionalCopyRepository.Update(orderTest);
                }
            }
        }

        /// <summary>
        /// Copies four fields into a new TestSelected; no Id is set, so each call yields a new
        /// entity.
        /// </summary>
        private TestSelected BuildTestSelected(TestSelectedDTO dto)
        {
            return new TestSelected()
            {
                TestId = dto.TestId,
                Active = dto.Active,
                Level = dto.Level,
                IsSelected = dto.IsSelected
            };
        }

        /// <summary>
        /// Makes entity.Documents match documentIds. With stored documents 1, 2 and 3 and requested
        /// ids 2 and 5, document 2 is kept, 1 and 3 are removed, and 5 is loaded and added. A null
        /// list removes every document.
        /// </summary>
        private void UpdateDocuments(Order entity, IList<int> documentIds)
        {
            var orderDocumentRepository = _context.GetRepository<Data.Entities.Common.Documents.Document>();

            if (entity.Documents == null)
                entity.Documents = new List<Data.Entities.Common.Documents.Document>();

            if (documentIds == null)
                documentIds = new List<int>();

            var existingAndRequestedDocuments = entity.Documents.Where(x => documentIds.Contains(x.Id)).ToList();
            // Requested ids that the order does not hold yet; these are the only ones loaded from
            // the repository.
            var newDocuments = documentIds.Except(existingAndRequestedDocuments.Select(x => x.Id)).ToList();

            // ToList takes a snapshot, because the loop removes items from the same collection it
            // reads.
            foreach (var entry in entity.Documents.Except(existingAndRequestedDocuments).ToList())
            {
                entity.Documents.Remove(entry);

                // A document taken off the order is also taken off every test of the order that
                // lists it. SingleOrDefault throws if one test holds two documents with that Id.
                foreach (var test in entity.Tests)
                {
                    var testDocument = test.Documents?.SingleOrDefault(d => d.Id == entry.Id);

                    if (testDocument != null)
                    {
                        test.Documents.Remove(testDocument);
                    }
                }
            }

            // Only the entities the repository returns for the new ids are added.
            foreach (var documentId in orderDocumentRepository.GetById(newDocuments, false).ToList())
            {
                entity.Documents.Add(documentId);
            }
        }

        /// <summary>
        /// Uses the same keep/remove/add scheme as UpdateDocuments, but removed cases need no
        /// per-test cleanup. A null list removes every case.
        /// </summary>
        private void UpdateCases(Order entity, IList<int> caseIds)
        {
            var orderCasesRepository = _context.GetRepository<Data.Entities.Common.Cases.Case>();

            if (entity.Cases == null)
                entity.Cases = new List<Data.Entities.Common.Cases.Case>();

            if (caseIds == null)
                caseIds = new List<int>();

            var existingAndRequestedCases = entity.Cases.Where(x => caseIds.Contains(x.Id)).ToList();
            var newCases = caseIds.Except(existingAndRequestedCases.Select(x => x.Id)).ToList();

            foreach (var entry in entity.Cases.Except(existingAndRequestedCases).ToList())
            {
                entity.Cases.Remove(entry);
            }

            foreach (var caseId in orderCasesRepository.GetById(newCases, false).ToList())
            {
                entity.Cases.Add(caseId);
            }
        }

        public virtual T GetOrder<T>(int orderId) where T : LISDTO
        {
            // Projects the order to T with the DataAccessMapper configuration; the result is T's
            // default value when no order has that id.
            return _context.GetRepository<Order>().GetById(new List<int> { orderId }, false).ProjectTo<T>(DataAccessMapper.Instance.ConfigurationProvider).FirstOrDefault();
        }

        public void UpdateOrderStatusJob(IEnumerable<int> orderIds, OrderRequisitionStatus status)
        {
            // Split yields groups of ids, and each group gets one Update call that sets only
            // OrderStatusJob on the matching orders.
            foreach (var ids in orderIds.Split())
            {
                _context.Update<Order>(o => ids.Contains(o.Id), order => new Order { OrderStatusJob = status });
            }
        }

        public IQueryable<OrderHistoryDTO> GetOrderHistoryByPatient(int Id)
        {
            // Filters the orders by patient before the projection from ProjectionOrderHistory is
            // applied to the query.
            var orders = GetAll(false)
                .Where(x => x.PatientId == Id);
            var projection = ProjectionOrderHistory();
            return projection(orders);
        }

        public IQueryable<CaseOrderRequisitionDTO> GetCasesByOrder(int orderId)
        {
            // The order is loaded first and its Cases collection is wrapped as a queryable, so the
            // projection runs over the cases already loaded.
            var cases = GetById(orderId).Cases.AsQueryable();
            var projection = ProjectionCases();
            return projection(cases);
        }

        public IQueryable<int> GetDocumentsByOrder(int orderId)
        {
            return GetById(orderId).Documents.Select(x => x.Id).AsQueryable();
        }

        public OrderCommentsDTO GetCommentsDTO(int orderId)
        {
            var order = GetById(orderId);

            var commentsDto = new OrderCommentsDTO()
            {
                ReportComments = order.ReportComment,
                RequisitionComments = order.RequisitionComments,
                RefLabRequisitionComments = order.RefLabRequisitionComments,
                AlertComments = order.OrderEntryAlert
            };

            if (order.InternalComments != null)
            {
                // The employee name is built as last name, a space, then first name when
                // EmployeeId has a value, and is an empty string otherwise.
                commentsDto.OrderInternalComments = order.InternalComments.Select(ric => new OrderInternalCommentDTO()
                {
                    Active = ric.Active,
                    Date = ric.Date,
                    CreatedDate = ric.CreatedDate,
                    EmployeeId = ric.EmployeeId,
                    Id = ric.Id,
                    LastModifiedDate = ric.LastModifiedDate,
                    Origin = ric.Origin,
                    OtherUser = ric.OtherUser,
                    OrderId = ric.OrderId,
                    RowVersion = ric.RowVersion,
                    Text = ric.Text,
                    EmployeeName = ric.EmployeeId.HasValue ? ric.Employee.LastName + " " + ric.Employee.FirstName : string.Empty
                }).ToList();
            }

            return commentsDto;
        }

        public OrderBillingDTO GetBillingDTO(int orderId)
        {
            var order = GetById(orderId);

            // Only the billing type and the prior authorization are copied from the order.
            var billingDto = new OrderBillingDTO()
            {
                BillingType = order.BillingInfoType,
                PriorAuthorization = order.BillingPriorAuthorization,
            };

            return billingDto;
        }

        public IQueryable<AdditionalCopyOrderRequisitionDTO> GetAdditionalCopiesByOrder(int orderId)
        {
            var additionalCopyEntity = GetById(orderId).AdditionalCopies;

            var result = new List<AdditionalCopyOrderRequisitionDTO>();

            // Each stored copy is converted by the DTO's own constructor, and the finished list is
            // returned as an in-memory queryable.
            foreach (var extra in additionalCopyEntity)
            {
                result.Add(new AdditionalCopyOrderRequisitionDTO(extra));
            }

            return result.AsQueryable();
        }
        public IEnumerable<int> GetTags(int id)
        {
            // Returns only the ids of the order's tags.
            return this.GetById(id).Tags.Select(x => x.Id);
        }
    }
}
