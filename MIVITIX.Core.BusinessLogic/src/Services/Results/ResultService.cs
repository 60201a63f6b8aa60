/*
 * Coordinates review and release of test results for orders. Storage goes through a result
 * data-access object built in the constructor, and order-level status and document changes go
 * through an OrderService created for each use. Release and PreliminaryRelease group the incoming
 * results by order, reload that order's started results, stamp the selected ones with one server
 * UTC time, and recompute Bulk and Unorderable parents up the parent chain. They then save the
 * flagged rows and ask the order service to refresh the order. The document methods link documents
 * to results and copy the links onto the owning orders.
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services;
using MIVITIX.Core.Domain.Services.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Results
{
    using global::System;

    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
    using MIVITIX.Core.DataTransferObjects.Results;
    using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;

    public class ResultService : IResultService
    {
        /// <summary>
        /// Owned by this instance and disposed in Dispose, so the service must be disposed after
        /// use.
        /// </summary>
        private readonly IDAOResult _dao;

        /// <summary>
        /// Passed on to every unit of work and OrderService that the methods create.
        /// </summary>
        protected readonly string _connectionString;

        protected readonly SqlConfiguration _configuration;

        public ResultService(string connectionString, SqlConfiguration configuration)
        {
            this._connectionString = connectionString;
            this._configuration = configuration;

            this._dao = new DAOResult(connectionString, configuration);
        }

        public IQueryable<ResultDTO> GetAll()
        {
            throw new NotSupportedException();
        }

        public IQueryable<ResultDTO> GetActives()
        {
            throw new NotSupportedException();
        }

        public virtual IEnumerable<ResultDTO> GetResultById(IEnumerable<int> resultIds)
        {
            return this._dao.GetResultById(resultIds);
        }

        public virtual void Dispose()
        {
            _dao.Dispose();
        }

        public virtual bool EditResult(ResultDTO result, string resultValue)
        {
            return false;
        }

        /// <summary>
        /// Marks every passed result as reviewed and saves the caller's own objects per order.
        /// Unlike Release, it does not reload results, change status or refresh the order.
        /// </summary>
        public void Review(IEnumerable<ResultDTO> results)
        {
            // The unit of work is only used to read the server's UTC time, so all results in the
            // call share one timestamp.
            using (var uow = new EfUnitOfWork(this._connectionString))
            {
                var currentDate = uow.GetUTCServerTime();

                foreach (var group in results.GroupBy(x => x.OrderId))
                {
                    foreach (var result in group)
                    {
                        result.Reviewed = true;
                        result.ReviewedDate = currentDate;
                    }

                    this._dao.UpdateReleaseFields(group);
                }
            }
        }

        public void Release(IEnumerable<ResultDTO> results, int? releasedById = null)
        {
            // Ids are listed once so the per-order Contains checks don't re-enumerate the input.
            var resultIds = results.Select(x => x.Id).ToList();
            using (var uow = new EfUnitOfWork(this._connectionString))
            {
                var currentDate = uow.GetUTCServerTime();
                foreach (var group in results.GroupBy(x => x.OrderId))
                {
                    // Reloads all of the order's results except NotStarted ones. A result that is
                    // NotStarted in storage is therefore not released, even if selected. For input
                    // from orders 7 and 9, this runs twice, once per order.
                    var orderResults =
                        this._dao.GetResultsByOrder(group.Key).Where(x => x.Status != TestStatus.NotStarted).ToList();

                    // The caller's objects only supply ids; the reloaded copies are the ones
                    // changed and saved.
                    foreach (var result in orderResults.Where(x => resultIds.Contains(x.Id)))
                    {
                        result.Released = true;
                        result.ReleasedDate = currentDate;
                        result.Reviewed = true;
                        result.ReviewedDate = currentDate;
                        result.Status = TestStatus.Released;
                        result.ReleasedById = releasedById;
                    }

                    var parentIds = group.Where(x => x.ParentId.HasValue).Select(x => x.ParentId.Value).ToList();
                    if (parentIds.Any())
                    {
                        // ParentId holds a test id, so parents are matched on TestId. A NotStarted
                        // parent was filtered out above and is not refreshed.
                        foreach (var parent in orderResults.Where(x => parentIds.Contains(x.TestId)))
                        {
                            this.RefreshStatus(parent, orderResults, currentDate);
                        }
                    }

                    // Writes only rows whose release or review change flag is set, which can
                    // include parents changed by RefreshStatus.
                    this._dao.UpdateReleaseFields(orderResults.Where(x => x.HasReleaseChange || x.HasReviewChange));

                    // Runs after the results are saved, so the order status is computed from the
                    // new values.
                    using (var orderService = new OrderService(this._connectionString, this._configuration))
                    {
                        orderService.UpdateStatus(group.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Per order, the pending results are those neither NotStarted nor Released, and they are
        /// released only if all of them are Profile tests. All is true on an empty list, so an
        /// order with nothing pending still gets an empty save and a status update.
        /// </summary>
        public void ReleaseBillOnly(IEnumerable<int> orderIds, int? releasedById = null)
        {
            foreach (var orderId in orderIds)
            {
                var orderResults = this._dao.GetResultsByOrder(orderId)
                    .Where(x => x.Status != TestStatus.NotStarted && x.Status != TestStatus.Released).ToList();

                if (orderResults.All(x => x.Type == TestType.Profile))
                {
                    foreach (var result in orderResults)
                    {
                        result.Released = true;
                        // Uses the application clock, read once per assignment, rather than the
                        // server time used elsewhere.
                        result.ReleasedDate = DateTime.UtcNow;
                        result.Reviewed = true;
                        result.ReviewedDate = DateTime.UtcNow;
                        result.Status = TestStatus.Released;
                        result.ReleasedById = releasedById;
                    }

                    this._dao.UpdateReleaseFields(orderResults.Where(x => x.HasReleaseChange || x.HasReviewChange));

                    using (var orderService = new OrderService(this._connectionString, this._configuration))
                    {
                        orderService.UpdateStatus(orderId);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same flow as Release but sets the review and preliminary-release fields and
        /// leaves Released untouched.
        /// </summary>
        public void PreliminaryRelease(IEnumerable<ResultDTO> results, int? releasedById = null)
        {
            var resultIds = results.Select(x => x.Id).ToList();
            using (var uow = new EfUnitOfWork(this._connectionString))
            {
                var currentDate = uow.GetUTCServerTime();
                foreach (var group in results.GroupBy(x => x.OrderId))
                {
                    var orderResults =
                        this._dao.GetResultsByOrder(group.Key).Where(x => x.Status != TestStatus.NotStarted).ToList();

                    foreach (var result in orderResults.Where(x => resultIds.Contains(x.Id)))
                    {
                        result.Reviewed = true;
                        result.ReviewedDate = currentDate;
                        result.PreliminaryReleased = true;
                        result.PreliminaryReleasedDate = currentDate;
                        result.Status = TestStatus.PreliminaryReleased;
                        result.ReleasedById = releasedById;
                    }


                    // RefreshStatus counts only Released children, so a Bulk parent whose children
                    // are only preliminarily released becomes InProgress.
                    var parentIds = group.Where(x => x.ParentId.HasValue).Select(x => x.ParentId.Value).ToList();
                    if (parentIds.Any())
                    {
                        foreach (var parent in orderResults.Where(x => parentIds.Contains(x.TestId)))
                        {
                            this.RefreshStatus(parent, orderResults, currentDate);
                        }
                    }

                    // The filter checks the review and preliminary-release flags, not the release
                    // flag.
                    this._dao.UpdateReleaseFields(orderResults.Where(x => x.HasReviewChange || x.HasPreliminaryReleaseChange));
                    using (var orderService = new OrderService(this._connectionString, this._configuration))
                    {
                        orderService.UpdateStatus(group.Key);
                    }
                }
            }
        }

        public IEnumerable<OrderRequisitionResultDTO> GetOrderRequisitionResults(IEnumerable<int> Ids)
        {
            return this._dao.GetOrderRequisitionResults(Ids);
        }

        /// <summary>
        /// Walks from a result up through its ancestors. Only Bulk and Unorderable results are
        /// recomputed; other types are skipped, but their parents are still visited. A null result
        /// ends the walk at the top or when a parent is missing.
        /// </summary>
        private void RefreshStatus(ResultDTO result, IEnumerable<ResultDTO> orderResults, DateTime releaseDate)
        {
            if (result == null)
            {
                return;
            }

            if (result.Type == TestType.Bulk || result.Type == TestType.Unorderable)
            {
                // Released only when every child is Released; a parent with no children also
                // counts as Released. Example: a Bulk parent with children Released and InProgress
                // becomes InProgress.
                result.Status = orderResults.Where(m => m.ParentId == result.TestId).All(t => t.Status == TestStatus.Released) ? TestStatus.Released : TestStatus.InProgress;
                result.Reviewed = result.Released = result.Status == TestStatus.Released;
                // Flags and dates follow the new status, so moving back to InProgress clears
                // earlier release and review dates.
                result.ReviewedDate = result.ReleasedDate = result.Status == TestStatus.Released ? releaseDate : null;
            }

            // SingleOrDefault throws if two loaded results share that TestId.
            var parent = orderResults.SingleOrDefault(t => t.TestId == result.ParentId);
            this.RefreshStatus(parent, orderResults, releaseDate);
        }

        /// <summary>
        /// Returns the document ids linked to one result id, or an empty sequence if none match.
        /// </summary>
        public IEnumerable<int> GetDocuments(int orderTestId)
        {
            return _dao
                .GetAll(true)
                .Where(x => x.Id == orderTestId)
                .SelectMany(x => x.Documents.Select(d => d.Id));
        }

        public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
        {
            var resultIds = ids.ToList();
            var docIds = documentIds.ToList();

            _dao.AddDocuments(resultIds, docIds);

            // Order ids are looked up in the chunks produced by Split(1000), and an order shared
            // by several results appears only once.
            var orderIds = resultIds.Split(1000)
                                    .SelectMany(chunk =>
                                                    _dao.GetAll(true)
                                                        .Where(x => chunk.Contains(x.Id))
                                                        .Select(x => x.OrderId))
                                    .Distinct()
                                    .ToList();

            // The order service is only called when at least one given result was found.
            if (orderIds.Any())
            {
                using (var orderService = new OrderService(_connectionString, _configuration))
                {
                    orderService.AddDocuments(orderIds, docIds);
                }
            }
        }

        public void UpdateDocuments(int id, IEnumerable<int> documentIds)
        {
            var docIds = documentIds.ToList();
            this._dao.UpdateDocuments(id, docIds);

            // FirstOrDefault yields 0 when no result has this id, and that 0 is still sent to the
            // order service.
            var orderId =
                _dao
                    .GetAll(true)
                    .Where(x => x.Id == id)
                    .Select(x => x.OrderId)
                    .FirstOrDefault();

            using (var orderService = new OrderService(this._connectionString, this._configuration))
            {
                orderService.AddDocuments(new List<int> { orderId }, docIds);
            }
        }
    }
}
