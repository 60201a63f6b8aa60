/*
 * Reads, filters and bulk-changes orders by id. The query methods return id sequences that are not
 * yet run, so one filter's result can be passed as the orderIds of the next. The write methods
 * fall into two groups: expression-based field updates through _context.Update, and load-modify
 * loops that end in their own BulkCommit or Commit. UpdatePrimaryPhysicianToOrder commits the
 * physicians it adds before calling UpdatePhysicianToAllOrderTest, which then copies a default
 * physician onto each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using EntityOrder = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<EntityOrder>, IDAOOrder
    {
        public Dictionary<int, OrderRequisitionStatus> GetOrderJobStatus(IEnumerable<int> orderIds)
        {
            // Maps each found order id to its OrderStatusJob. Requested ids with no matching order
            // are left out of the dictionary, so callers should use TryGetValue rather than the
            // indexer.
            return GetAll()
                .Where(r => orderIds.Contains(r.Id))
                .Select(t => new { t.Id, t.OrderStatusJob })
                .ToDictionary(x => x.Id, x => x.OrderStatusJob);
        }

        /// <inheritdoc cref="IDAO{TEntity}.SaveChanges"/>
        public void SaveChanges()
        {
            _context.Commit();
        }

        /// <inheritdoc />
        public void UpdateBillingSystemStatus(BillingSystemStatus status, IList<int> orderIds)
        {
            // The ids are grouped by Split(1000), and each group gets its own Update call. This
            // keeps the id list in any one statement bounded by that group size.
            var chunks = orderIds.Split(1000);
            foreach (var chunkIds in chunks)
            {
                _context.Update<EntityOrder>(
                    x => chunkIds.Contains(x.Id),
                    order => new EntityOrder()
                    {
                        BillingSystemStatus = status
                    });
            }
        }

        /// <inheritdoc />
        public IEnumerable<int> GetOrderConvertedFromRequisition(IEnumerable<int> requisitionIds)
        {
            // The HasValue check keeps orders with no related entry out of the result before
            // .Value is read. The result holds the ids of orders whose RelatedEntryId is one of
            // the given requisition ids.
            return _context.GetRepository<EntityOrder>()
                .GetAll()
                .Where(x => x.RelatedEntryId.HasValue && requisitionIds.Contains(x.RelatedEntryId.Value))
                .Select(x => x.Id);
        }

        /// <inheritdoc />
        public IQueryable<EntityOrder> GetAllOrderWithAbn()
        {
            return GetAll().Where(x => x.ABNStatus != ABNStatus.NoABN);
        }
        
        /// <inheritdoc />
        public void UpdateAbnStatus(IEnumerable<int> orderIds, ABNStatus status)
        {
            _context.Update<EntityOrder>(
                x => orderIds.Contains(x.Id),
                order => new EntityOrder()
                {
                    ABNStatus = status
                });
        }

        public ABNStatus GetOrderAbnStatus(int orderId)
        {
            return _context.GetRepository<EntityOrder>().GetById(orderId).ABNStatus;
        }

        /// <inheritdoc />
        public bool CheckOrderOnHold(int orderId)
        {
            // True when any case linked to the order has HoldResult set. An order with no cases
            // gives false.
            return _context.GetRepository<EntityOrder>().GetById(orderId).Cases.Any(c => c.HoldResult);
        }

        #region Order Filtering

        public IQueryable<int> FilterOrderByBillingSystemStatus(
            IEnumerable<int> orderIds,
            BillingSystemStatus status)
        {
            return GetAll()
                .Where(x => orderIds.Contains(x.Id) && x.BillingSystemStatus == status)
                .Select(x => x.Id);
        }

        /// <inheritdoc />
        public IQueryable<int> GetOrderByBillingInfoType(BillingType billTo)
        {
            // Looks across every order, unlike FilterOrderByBillingInfoType, which first narrows
            // the set to the given ids.
            return _context.GetRepository<EntityOrder>().
                GetAll().
                Where(x => x.BillingInfoType == billTo).
                Select(x => x.Id);
        }

        /// <inheritdoc />
        public IQueryable<int> FilterOrderByBillingInfoType(IEnumerable<int> orderIds, BillingType billTo)
        {
            return _context.GetRepository<EntityOrder>().
                GetById(orderIds).
                Where(x => x.BillingInfoType == billTo).
                Select(x => x.Id);
        }

        /// <inheritdoc />
        public IQueryable<int> FilterOrderByTest(IEnumerable<int> orderIds, int testId)
        {
            return _context.GetRepository<EntityOrder>().
                GetById(orderIds).
                Where(x => x.Tests.Any(t => t.TestId == testId)).
                Select(x => x.Id);
        }

        /// <inheritdoc />
        public IQueryable<int> FilterOrderByTestType(IEnumerable<int> orderIds, TestType testType)
        {
            // Splits the possibly combined testType into every enum value whose bits it contains.
            // For example, passing two flags OR-ed together yields both single values. Any order
            // with a test of one of those types matches.
            var testTypeFlags = Enum.GetValues(typeof(TestType))
                .Cast<TestType>()
                .Where(x => testType.HasFlag(x))
                .ToList();
            return _context.GetRepository<EntityOrder>().
                GetById(orderIds).
                Where(x => x.Tests.Any(t => testTypeFlags.Contains(t.Test.Type))).
                Select(x => x.Id);
        }

        /// <inheritdoc />
        public IQueryable<int> FilterOrderByBillingStatus(IEnumerable<int> orderIds, BillingStatus status)
        {
            return _context.GetRepository<EntityOrder>().
                GetById(orderIds).
                Where(x => x.BillingStatus == status).
                Select(x => x.Id);
        }

        public IQueryable<int> FilterOrderByPatient(IEnumerable<int> orderIds, int patientId)
        {
            return _context.GetRepository<EntityOrder>().
                GetById(orderIds).
                Where(x => x.PatientId == patientId).
                Select(x => x.Id);
        }

        /// <summary>
        /// Applies the same on-hold rule as CheckOrderOnHold to a whole set of ids.
        /// </summary>
        public IEnumerable<int> FilterOrderByOnHold(IEnumerable<int> orderIds)
        {
            return _context.GetRepository<EntityOrder>().
                GetById(orderIds).
                Where(x => x.Cases.Any(c => c.HoldResult)).
                Select(x => x.Id);
        }
        #endregion

        #region Internal Comment

        public void AddInternalComment(IEnumerable<int> orderIds, OrderInternalCommentDTO orderInternalComment)
        {
            // Builds one active comment per order id. Every comment copies the same date,
            // employee, other user, origin and text from the single DTO, so a duplicated id
            // produces duplicated comments.
            var orderCommentEntities = orderIds.Select(x => new OrderInternalComment()
            {
                OrderId = x,
                Date = orderInternalComment.Date,
                EmployeeId = orderInternalComment.EmployeeId,
                OtherUser = orderInternalComment.OtherUser,
                Origin = orderInternalComment.Origin,
                Text = orderInternalComment.Text,
                Active = true
            });
            _context.Insert(orderCommentEntities);
            _context.BulkCommit();
        }
        #endregion
        #region Relations

        /// <inheritdoc />
        public void AddPhysicianToAllOrderTest(IEnumerable<int> orderIds, int physicianId)
        {
            // Overwrites PhysicianId on every test of the matched orders, even tests that already
            // have one. UpdatePhysicianToAllOrderTest, by contrast, only fills empty values.
            foreach (var me in GetAll(false).Where(x => orderIds.Contains(x.Id)).SelectMany(x => x.Tests))
            {
                me.PhysicianId = physicianId;
                _context.Update(me);
            }
            _context.BulkCommit();
        }

        /// <inheritdoc />
        public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
        {
            var orders = GetById(ids).ToList();
            var docs = _context.GetRepository<Document>().GetById(documentIds).ToList();
            foreach (var order in orders)
            {
                // The ToList materialises the documents to add before the loop changes
                // order.Documents, which the predicate reads. A document already attached is
                // skipped, so repeated calls do not duplicate links.
                foreach (var doc in docs.Where(d => !order.Documents.Select(x => x.Id).Contains(d.Id)).ToList())
                {
                    order.Documents.Add(doc);
                }
                _context.Update(order);
            }

            _context.BulkCommit();
        }

        /// <inheritdoc />
        public void AddCases(IEnumerable<int> ids, IEnumerable<int> caseIds)
        {
            var orders = GetById(ids).ToList();
            var cases = _context.GetRepository<Case>().GetById(caseIds).ToList();
            foreach (var order in orders)
            {
                // Same pattern as AddDocuments: only cases not yet linked by Id are added, and the
                // filter is materialised before the collection it reads is changed.
                foreach (var doc in cases.Where(d => !order.Cases.Select(x => x.Id).Contains(d.Id)).ToList())
                {
                    order.Cases.Add(doc);
                }
                _context.Update(order);
            }

            _context.BulkCommit();
        }

        /// <inheritdoc />
        public void UpdatePrimaryPhysicianToOrder(IEnumerable<int> orderIds)
        {
            var orderIdList = orderIds.ToList();
            foreach (var order in GetById(orderIdList))
            {
                var patientPhysician = order.Patient.PrimaryPhysician;
                // The patient's primary physician is added only when one exists and is not already
                // among the order's physicians by Id. Orders that need no change are not passed to
                // Update.
                if (patientPhysician != null && order.Physicians.All(p => p.Id != patientPhysician.Id))
                {
                    order.Physicians.Add(patientPhysician);
                    _context.Update(order);
                }
            }

            _context.BulkCommit();
            // Runs after BulkCommit so that the physicians just added are saved before this call
            // reloads the orders and picks each order's default test physician.
            UpdatePhysicianToAllOrderTest(orderIdList);
        }

        /// <inheritdoc />
        public void UpdatePhysicianToAllOrderTest(IEnumerable<int> orderIds)
        {
            foreach (var entry in _context.GetRepository<EntityOrder>().GetActives()
                .Include(x => x.Physicians)
                .Include(x => x.Tests)
                .Where(x => orderIds.Contains(x.Id))
                .ToList())
            {
                // The default is the first physician in the loaded collection. An order with no
                // physicians gives null, which leaves its tests unchanged.
                var defaultOrderTestPhysicianId = entry.Physicians.FirstOrDefault()?.Id;
                foreach (var orderTest in entry.Tests)
                {
                    // Keeps any physician a test already has and fills only empty ones. For
                    // example, with order physicians 7 then 9, a test with null becomes 7 and a
                    // test with 3 stays 3.
                    orderTest.PhysicianId = orderTest.PhysicianId ?? defaultOrderTestPhysicianId;
                }
            }
            _context.BulkCommit();
        }

        /// <inheritdoc />
        public void UpdateTags(IEnumerable<int> orderIds, IEnumerable<int> tagIds)
        {
            // Materialised once because it is read for every order by both Except calls and the
            // insert filter.
            var tagIdList = tagIds.ToList();
            var orders = GetById(orderIds, true)
                .Include(x => x.Tags)
                .ToList();
            var allTags = _context.GetRepository<Tag>().GetById(tagIdList, true).ToList();
            foreach (var order in orders)
            {
                var orderTagIds = order.Tags.Select(x => x.Id).ToList();
                // Makes the order's tags equal the requested set. Current {1,2} with requested
                // {2,3} gives insert {3} and delete {1}. An empty tagIds removes every tag.
                var toInsertIds = tagIdList.Except(orderTagIds).ToList();
                var toDeleteIds = orderTagIds.Except(tagIdList).ToList();
                foreach (int tagId in toDeleteIds)
                {
                    var tag = order.Tags.SingleOrDefault(x => x.Id == tagId);
                    if (tag != null)
                        order.Tags.Remove(tag);
                }

                // Only tags found in allTags are added, so a requested id with no Tag row is
                // dropped silently.
                foreach (var insertTag in allTags.Where(x => toInsertIds.Contains(x.Id)))
                {
                    order.Tags.Add(insertTag);
                }
            }

            // Saves all tag additions and removals together after every order has been processed.
            _context.Commit();
        }
        #endregion
    }
}
