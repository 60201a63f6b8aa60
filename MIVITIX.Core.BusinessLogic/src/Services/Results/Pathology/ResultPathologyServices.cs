/*
 * Handles pathology results: it reads pathology order tests as DTO projections, saves entered
 * reports, and releases results. Save works in a fixed order. It keeps only DTOs that carry a
 * result, writes run and report-comment changes with one commit, links documents, and then
 * recomputes each affected order's status. Release loads all tests of the orders touched by the
 * given ids and marks eligible ones released or preliminary. It then finalises their
 * report-comment statuses, refreshes parent tests, commits, and updates order statuses. Reads are
 * AutoMapper projections over M2MOrderTest restricted to TestType.Pathology, and every history-DTO
 * write or validation throws NotSupportedException.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Results.Pathology
{
    using AutoMapper.QueryableExtensions;
    using Interfaces.Services.Results.Pathology;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Shared;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Extensions;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq.Expressions;
    using Projections;
    using DataTransferObjects.Results.Pathology;
    using global::System.Linq;
    using MIVITIX.Core.Domain.Data.Entities.Results;
    using DataTransferObjects.Results;
    using DataTransferObjects.Common.Comments;
    using DataTransferObjects.Common.Documents;

    using BusinessLogic.Services.Common;
    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
    using BusinessLogic.Services.OrderEntry;

    /// <summary>
    /// Release uses the ValidateRelease override at the bottom of this class to decide which tests
    /// may be released.
    /// </summary>
    public class ResultPathologyServices : ResultServices, IResultPathologyServices
    {
        /// <summary>
        /// The class declares no fields of its own, so the constructor only forwards its arguments
        /// to ResultServices.
        /// </summary>
        public ResultPathologyServices(string connectionString, SqlConfiguration configuration)
          : base(connectionString, configuration)
        {
        }

        public IQueryable<ResultHistoryPathologyDTO> GetAll()
        {
            // Returns an unexecuted query, so callers can add filters or paging before it reaches
            // the database.
            return _context.GetRepository<M2MOrderTest>().GetAll(true).Where(x => x.Test.Type == TestType.Pathology).ProjectTo<ResultHistoryPathologyDTO>(
                DataAccessMapper.Instance.ConfigurationProvider);
        }

        // History rows are read only, as in ResultToxicologyServices.
        public bool Add(ResultHistoryPathologyDTO instance) => throw new global::System.NotSupportedException();

        /// <summary>
        /// Like Add, both Edit overloads and both Validate overloads throw NotSupportedException on
        /// every call.
        /// </summary>
        public bool Edit(ResultHistoryPathologyDTO instance) => throw new global::System.NotSupportedException();

        public bool Edit(IEnumerable<ResultHistoryPathologyDTO> instance) => throw new global::System.NotSupportedException();

        public bool Validate(ResultHistoryPathologyDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<ResultHistoryPathologyDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<ResultHistoryPathologyDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<ResultHistoryPathologyDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();

        public void Save(IEnumerable<ResultPathologyDTO> resultDtos)
        {
            // Dropping DTOs without a result first means they are not updated, not document-linked
            // and not counted for order status. With no results, UpdateResults still commits,
            // UpdateDocuments returns early and no order is touched.
            List<ResultPathologyDTO> results = resultDtos.Where(x => x.HasResult).ToList();
            // UpdateResults commits its changes before the documents are linked.
            UpdateResults(results);
            UpdateDocuments(results);
            // Every remaining DTO already has a result, so the HasResult check passes for all of
            // them. Distinct makes an order with several results get a single status update.
            List<int> orderIds = results.Where(x => x.HasResult).Select(x => x.OrderId).Distinct().ToList();
            UpdateOrderStatus(orderIds);
        }

        public PathologyTemplateInfoDTO GetPathologyResultTemplateInfo(int resultId)
        {
            // Single throws when no order test has the given id.
            return _context.GetRepository<M2MOrderTest>().GetAll(false).Where(x => x.Id == resultId)
                .ProjectTo<PathologyTemplateInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider).Single();
        }

        public override IEnumerable<ResultDTO> GetResultByOrderId(IEnumerable<int> orderIds, Expression<Func<ResultDTO, bool>> filter = null)
        {
            // The ids are split with 1000 and each chunk is queried separately, and SelectMany
            // concatenates the chunks lazily. Each enumeration of the returned sequence runs the
            // queries again.
            return orderIds.Split(1000).SelectMany(chunk =>
            {
                // Without a filter the projected pathology rows are returned as they are. With a
                // filter, the caller's expression is applied after projection, so it is written
                // against DTO fields rather than entity fields.
                if (filter == null)
                {
                    IQueryable<ResultDTO> result = _context.GetRepository<M2MOrderTest>().GetAll(true).Where(x => chunk.Contains(x.OrderId))
                           .Where(x => x.Test.Type == TestType.Pathology)
                           .ProjectTo<ResultPathologyDTO>(DataAccessMapper.Instance.ConfigurationProvider);
                    return result;
                }
                else
                {
                    return _context.GetRepository<M2MOrderTest>().GetAll(true).Where(x => chunk.Contains(x.OrderId))
                             .Where(x => x.Test.Type == TestType.Pathology)
                             .ProjectTo<ResultPathologyDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                             .Where(filter);
                }
            });
        }

        public override IEnumerable<ResultReleaseDTO> GetResultReleaseByOrderId(IEnumerable<int> orderIds, Expression<Func<ResultReleaseDTO, bool>> filter = null)
        {
            // Release candidates must be uncancelled pathology tests that have a valid run. The
            // base method combines this entity filter with the caller's DTO filter.
            Expression<Func<M2MOrderTest, bool>> resultCombinedFilter = x => !x.Cancelled && x.ValidRunId.HasValue && x.Test.Type == TestType.Pathology;

            return GetResultReleaseByOrderId<ResultReleasePathologyDTO>(orderIds, resultCombinedFilter, filter);
        }

        public override void Release(IReadOnlyCollection<int> resultIds, int? releasedById = null)
        {
            // The server time is read once, so every release, preliminary and review date written
            // in this call is identical.
            DateTime utcServerTime = _context.GetUTCServerTime();
            // The requested tests are expanded to all tests of their orders because parent refresh
            // needs sibling tests that were not requested. The grouping by order happens in memory
            // after the first ToList.
            List<IGrouping<int, M2MOrderTest>> testsByOrder = _context.GetRepository<M2MOrderTest>()
                .GetById(resultIds.ToList(), true, 1000)
                .Select(x => x.Order)
                .Distinct()
                .SelectMany(x => x.Tests)
                .ToList()
                .GroupBy(x => x.OrderId)
                .ToList();

            foreach (IGrouping<int, M2MOrderTest> instruments in testsByOrder)
            {
                // Parent tests are never released directly; each is refreshed later from the
                // order's other tests.
                List<M2MOrderTest> nonParentTests = instruments.Where(x => x.Status != TestStatus.IsParentTest).ToList();

                // Only requested tests that are not yet released and pass ValidateRelease are
                // changed. Requested tests that are already released are skipped without notice.
                foreach (M2MOrderTest result in nonParentTests.Where(x => resultIds.Contains(x.Id) && !x.Released && this.ValidateRelease(x)))
                {
                    // For example, with MarkedForRerun true the test becomes PreliminaryReleased
                    // with a date, Released false with a null date, and status
                    // ReleasedPreliminary. With false it is the reverse and the status is
                    // Released. Both paths mark it reviewed.
                    bool isMarkedForRerun = result.MarkedForRerun;
                    result.Released = !isMarkedForRerun;
                    result.ReleasedDate = !isMarkedForRerun ? utcServerTime : null;
                    result.PreliminaryReleased = isMarkedForRerun;
                    result.PreliminaryReleasedDate = isMarkedForRerun ? utcServerTime : null;
                    result.Reviewed = true;
                    result.ReferenceLabResultStatus = Shared.Enums.ReferenceLab.ReferenceLabStatus.NA;
                    result.ResultsSentFromReferenceLabDate = null;
                    result.ReviewedDate = utcServerTime;
                    result.Status = isMarkedForRerun ? TestStatus.ReleasedPreliminary : TestStatus.Released;
                    result.ReleasedById = releasedById;

                    // One query runs per released test, and the report comments of its valid run
                    // have their status mapped by GetReleaseStatus. The changes are saved by the
                    // BulkCommit after the loop.
                    foreach (TestRunResultComment testRunResultComment in _context.GetRepository<TestRunResultComment>().GetAll(false).Where(t => t.TestRunId == result.ValidRunId))
                    {
                        testRunResultComment.Status = GetReleaseStatus(testRunResultComment.Status);
                    }
                }

                // Parent ids come from every test in the order, and parents are matched on TestId
                // rather than on the order-test Id.
                List<int> parentIds = instruments.Where(x => x.ParentTestId.HasValue).Select(x => x.ParentTestId.Value).ToList();
                if (parentIds.Any())
                {
                    foreach (M2MOrderTest parentTest in instruments.Where(x => parentIds.Contains(x.TestId)))
                    {
                        // Each parent is passed the order's non-parent tests together with the
                        // releaser and the shared timestamp.
                        this.RefreshStatus(parentTest, nonParentTests, releasedById, utcServerTime);
                    }
                }
            }

            this._context.BulkCommit(true);
            // Order statuses are updated once per order key after the commit. Group keys are
            // distinct, so no order is updated twice.
            this.UpdateOrderStatus(testsByOrder.Select(x => x.Key).ToList());
        }

        /// <summary>
        /// Pathology reports are more of a review report. Since a lot of pathologists sign out digitally it is a bit more user friendly when these reports are
        /// more clear. Having a status of 'Preliminary' can send a signal that a pathologist needs to review the report still when in fact this has already been done.
        /// </summary>
        private PathologyReportStatus GetReleaseStatus(PathologyReportStatus status)
        {
            // Blank becomes Final, Open becomes FinalChange and Preliminary becomes
            // PreliminaryFinal. Any other status, including those three results, stays unchanged,
            // so mapping a second time changes nothing.
            switch(status)
            {
                case PathologyReportStatus.Blank:
                    return PathologyReportStatus.Final;
                case PathologyReportStatus.Open:
                    return PathologyReportStatus.FinalChange;
                case PathologyReportStatus.Preliminary:
                    return PathologyReportStatus.PreliminaryFinal;
                default:
                    return status;
            }
        }

        /// <summary>
        /// Due to a issue with the documents not being updated on the m2morderentry. Another update statement is added to the release. This could be because of BulkCommit
        /// </summary>
        private void UpdateDocuments(List<ResultPathologyDTO> results)
        {
            // One entry is built per result even when its DocumentIds is empty. The early return
            // below applies only when there are no results at all.
            var documents = results.Select(x => new OrderTestDocumentDTO
            {
                OrderTestId = x.Id,
                Documents = x.DocumentIds
            }).ToList();

            if (!documents.Any())
            {
                return;
            }

            // The document service works on this service's context.
            DocumentService documentService = new DocumentService(_context);
            documentService.UpdateDocumentM2MOrderTests(documents);
        }

        /// <summary>
        /// Update the order statuses after the results have been saved 
        /// </summary>
        /// <param name="orderIds">Id's of the orders to update the order statuses</param>
        private void UpdateOrderStatus(IEnumerable<int> orderIds)
        {
            // One OrderService sharing this context handles every id, and ids are not
            // de-duplicated here.
            OrderService service = new OrderService(_context);
            foreach (int orderId in orderIds)
            {
                service.UpdateStatus(orderId);
            }
        }

        private void UpdateResults(IReadOnlyCollection<ResultPathologyDTO> results)
        {
            DateTime utcServerTime = _context.GetUTCServerTime();

            // ToList materialises the tests before the loop, which adds runs and inserts comments.
            // Fetched tests with no matching DTO are skipped below.
            foreach (var result in _context.GetRepository<M2MOrderTest>().GetById(results.Select(x => x.Id), false, 1000).ToList())
            {
                // SingleOrDefault throws if two DTOs share the same Id.
                ResultPathologyDTO resultDto = results.SingleOrDefault(x => x.Id == result.Id);

                if (resultDto == null)
                {
                    continue;
                }

                // Every existing run loses IsTheOne, and a new run numbered 1 is added carrying
                // the entry date.
                if (resultDto?.ValidRun == null)
                {
                    // A result without a valid run gets a new run flagged as the only chosen one.
                    TestRun validRun = new TestRun
                    {
                        ResultEnteredDate = utcServerTime,
                        RunNumber = 1,
                        IsTheOne = true,
                        ParentId = resultDto.Id,
                    };

                    foreach (TestRun run in result.Runs)
                    {
                        run.IsTheOne = false;
                    }

                    result.Runs.Add(validRun);
                }

                // A null ValidRun here means a new run was just added above, so the stored valid
                // run is replaced by it.
                if (!result.ValidRunId.HasValue || result.ValidRunId.Value != resultDto.ValidRun?.Id)
                {
                    // Single throws if the DTO names a run id that does not belong to this test.
                    result.ValidRun = resultDto.ValidRun == null ?
                        result.Runs.Single(x => x.IsTheOne) : result.Runs.Single(x => x.Id == resultDto.ValidRun.Id);
                }

                // The chosen run is flagged, and any earlier release or review is cleared, so a
                // saved result has to be released again.
                result.ValidRun.IsTheOne = true;
                result.MarkedForRerun = false;
                result.Released = false;
                result.Reviewed = false;
                result.ReleasedDate = null;
                result.ReviewedDate = null;

                // The MarkedForRerun reset above is overwritten here by the DTO's StillPending
                // value.
                result.MarkedForRerun = resultDto.StillPending;
                result.Status = TestStatus.ResultEntered;

                // All is true for an empty Reports list, so a result with no reports, or with only
                // deleted ones, returns to AwaitingResult.
                if (resultDto.Reports.All(t => t.Deleted))
                {
                    result.Status = TestStatus.AwaitingResult;
                }

                foreach (TestRunResultCommentDTO resultComment in resultDto.Reports)
                {
                    // Reports are matched to the valid run's comments by Key. A null comment
                    // collection counts as no match, so every report is inserted as new.
                    TestRunResultComment existingValidRunResultComment =
                        result.ValidRun.ResultComments?.FirstOrDefault(t => t.Key == resultComment.Key);

                    if (existingValidRunResultComment != null)
                    {
                        existingValidRunResultComment.ReportName = resultComment.ReportName;
                        existingValidRunResultComment.ResultComment = resultComment.ResultComment;
                        existingValidRunResultComment.Sort = resultComment.Sort;
                        existingValidRunResultComment.Key = resultComment.Key;
                        existingValidRunResultComment.IsProtected = resultComment.IsProtected;
                        existingValidRunResultComment.Status = resultComment.Status;
                        // Deletion is stored as a flag, so deleted reports stay in the database.
                        existingValidRunResultComment.Deleted = resultComment.Deleted;
                    }
                    else
                    {
                        TestRunResultComment testRunResultComment = new TestRunResultComment
                        {
                            ReportName = resultComment.ReportName,
                            ResultComment = resultComment.ResultComment,
                            Sort = resultComment.Sort,
                            Key = resultComment.Key,
                            TestRun = result.ValidRun,
                            IsProtected = resultComment.IsProtected,
                            Status = resultComment.Status,
                            Deleted = resultComment.Deleted
                        };

                        // The new comment is linked through the TestRun navigation, which may be a
                        // run created above.
                        _context.Insert(testRunResultComment);
                    }
                }
            }

            // A single commit saves all run, status and comment changes for the batch.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// In this implementation we only want to release results if there is a report.
        /// </summary>
        protected override bool ValidateRelease(M2MOrderTest m2MOrderTest)
        {
            // A test whose valid run has only deleted comments is not released.
            return m2MOrderTest.ValidRun != null && m2MOrderTest.ValidRun.ResultComments.Any(t => !t.Deleted);
        }
    }
}
