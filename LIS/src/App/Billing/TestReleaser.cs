/*
 * Reopens selected order tests and syncs their result comments and linked documents from in-memory
 * report records, running the work on a thread pool thread. ReleaseTests loads the orders named by
 * the records, then for each order ReopenOrderTests clears review and release flags, makes sure a
 * valid run exists, writes comments, commits and finalizes the order, and can release normal
 * tests; UpdateTestDocuments then reconciles document links in its own unit of work. SaveComment
 * updates or creates one keyed comment on a test's valid run. Each entry point opens a unit of
 * work from the configured SQL provider service.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    /// <summary>
    /// Holds no instance state: the constructor and Dispose are empty and all work happens in
    /// static methods.
    /// </summary>
    internal class TestReleaser : IDisposable
    {
        public TestReleaser()
        {
        }

        /// <summary>
        /// Any exception thrown inside ReleaseTests, such as the InvalidOperationException from
        /// UpdateTestDocuments, faults the returned task.
        /// </summary>
        public Task ReleaseTestsAsync(OrderRecord[] tests, bool releaseNormal)
        {
            return Task.Run(() => ReleaseTests(tests, releaseNormal));
        }

        private static void ReleaseTests(OrderRecord[] tests, bool releaseNormal)
        {
            // Only orders whose Id is in this set are loaded, and their Tests are eagerly included
            // for ReopenOrderTests.
            HashSet<int> recordIds = new HashSet<int>(tests.Select(t => t.Id));
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                Order[] orders = unitOfWork.GetRepository<Order>().GetAll(false)
                    .Where(o => recordIds.Contains(o.Id))
                    .Include(o => o.Tests)
                    .ToArray();
                foreach (Order order in orders)
                {
                    // Orders were filtered by these same ids, so a match is expected; a null
                    // returns from ReleaseTests, so no later order is processed.
                    OrderRecord record = tests.FirstOrDefault(t => t.Id == order.Id);
                    if (record == null)
                    {
                        return;
                    }
                    // Reopening uses the shared unit of work and commits there, and the document
                    // sync then runs in a separate one, once per order.
                    ReopenOrderTests(unitOfWork, order, record, releaseNormal);
                    UpdateTestDocuments(record);
                }
            }
        }

        private static void UpdateTestDocuments(OrderRecord record)
        {
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                foreach (NarrativeTestReport report in record.Tests)
                {
                    // A missing test throws before the final Commit, so document changes made for
                    // earlier reports in this call are not saved.
                    M2MOrderTest test = unitOfWork.GetRepository<M2MOrderTest>().GetById(report.Id);
                    if (test == null)
                    {
                        throw new InvalidOperationException();
                    }
                    // This query is lazy and re-runs on each use, so at the removal step it
                    // includes the documents just added; those are in report.DocumentIds, so
                    // Except keeps them.
                    IEnumerable<int> currentIds = test.Documents.Select(d => d.Id);
                    // Links only the documents the report lists that the test does not have yet.
                    foreach (Document document in unitOfWork.GetRepository<Document>().GetById(report.DocumentIds.Except(currentIds), false, 1000).ToList())
                    {
                        test.Documents.Add(document);
                    }
                    // ToList captures the ids first, because removing from test.Documents while
                    // enumerating a query over it would change the sequence being read.
                    foreach (int documentId in currentIds.Except(report.DocumentIds).ToList())
                    {
                        Document document = test.Documents.Single(d => d.Id == documentId);
                        test.Documents.Remove(document);
                    }
                    unitOfWork.Update(test);
                }
                unitOfWork.Commit(true);
            }
        }

        private static void ReopenOrderTests(IUnitOfWork unitOfWork, Order order, OrderRecord record, bool releaseNormal)
        {
            int[] selectedTestIds = record.Tests.Select(t => t.Id).ToArray();
            // Cancelled tests are left out even if the record selects them.
            List<M2MOrderTest> orderTests = order.NotCancelledTests().Where(t => selectedTestIds.Contains(t.Id)).ToList();
            record.HasChange = false;
            foreach (M2MOrderTest test in orderTests)
            {
                NarrativeTestReport report = record.FindTestById(test.Id);
                test.Reviewed = false;
                test.Released = false;
                test.ReleasedDate = test.ReviewedDate = null;
                // The new status comes from parsing the report's comment status text, which later
                // decides whether the test counts as Normal.
                test.Status = EnumHelper.StringToValue<TestStatus>(report.CommentStatusText);
                if (!test.ValidRunId.HasValue)
                {
                    TestRun run = new TestRun { ResultEnteredDate = DateTime.Now };
                    // The run number follows the existing runs, so a test with 2 runs gets run 3,
                    // and a test with none gets run 1.
                    run.RunNumber = test.Runs != null && test.Runs.Any() ? test.Runs.Count + 1 : 1;
                    run.IsTheOne = true;
                    run.ParentId = test.Id;
                    unitOfWork.Insert(run);
                    test.ValidRun = run;
                }
                if (report.CommentsByKey.Any())
                {
                    foreach (KeyValuePair<string, NarrativeResultCommentViewModel> comment in report.CommentsByKey)
                    {
                        // Comments are matched by Key on the valid run; a null ResultComments
                        // collection is treated as having no match.
                        TestRunResultComment existing = test.ValidRun.ResultComments?.FirstOrDefault(c => c.Key == comment.Value.Key);
                        if (existing != null)
                        {
                            existing.ReportName = comment.Value.ReporteName;
                            existing.ResultComment = comment.Value.Comment;
                            existing.Sort = comment.Value.Sort;
                            existing.Key = comment.Value.Key;
                            existing.IsProtected = comment.Value.IsProtected;
                            // Only existing comments take the delete flag; a new comment is
                            // inserted without it.
                            existing.Deleted = comment.Value.ToDelete;
                        }
                        else
                        {
                            TestRunResultComment newComment = new TestRunResultComment
                            {
                                ReportName = comment.Value.ReporteName,
                                ResultComment = comment.Value.Comment,
                                Sort = comment.Value.Sort,
                                Key = comment.Value.Key,
                                TestRun = test.ValidRun,
                                IsProtected = comment.Value.IsProtected
                            };
                            unitOfWork.Insert(newComment);
                        }
                    }
                }
            }
            // Saving here makes the test changes visible to the order finalization that follows.
            unitOfWork.Commit(true);
            // FinalizeOrder is passed as the update callback, with this unit of work captured for
            // rules and billing.
            unitOfWork.GetRepository<Order>().SafeUpdate(order, (repository, o) => FinalizeOrder(repository, o, unitOfWork), 3, default(TimeSpan));
            if (releaseNormal)
            {
                // Statuses were set from the reports above, so only tests whose parsed status is
                // Normal are released.
                ReleaseNormalTests(unitOfWork, orderTests.Where(t => t.Status == TestStatus.Normal));
            }
        }

        /// <summary>
        /// Returns void, so callers cannot await completion or catch errors from SaveComment.
        /// </summary>
        public async void SaveResultComment(string key, string reportName, string resultComment, int sort, bool isProtected, int testId)
        {
            await Task.Run(() => SaveComment(key, reportName, resultComment, sort, isProtected, testId));
        }

        private static void SaveComment(string key, string reportName, string resultComment, int sort, bool isProtected, int testId)
        {
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                M2MOrderTest test = unitOfWork.GetRepository<M2MOrderTest>().GetAll(false).FirstOrDefault(t => t.Id == testId);
                if (test != null)
                {
                    // When the run already has a comment collection, only an existing comment with
                    // the same key is updated; a missing key returns before any commit.
                    if (test.ValidRun?.ResultComments != null)
                    {
                        TestRunResultComment comment = test.ValidRun.ResultComments.FirstOrDefault(c => c.Key == key);
                        if (comment == null)
                        {
                            return;
                        }
                        comment.ReportName = reportName;
                        comment.ResultComment = resultComment;
                        comment.Sort = sort;
                        comment.Key = key;
                        comment.IsProtected = isProtected;
                    }
                    else
                    {
                        // A test with no valid run gets a new one first, numbered the same way as
                        // in ReopenOrderTests, and linked through Parent.
                        if (test.ValidRun == null)
                        {
                            TestRun run = new TestRun { ResultEnteredDate = DateTime.Now };
                            run.RunNumber = test.Runs != null && test.Runs.Any() ? test.Runs.Count + 1 : 1;
                            run.IsTheOne = true;
                            run.Parent = test;
                            unitOfWork.Insert(run);
                            test.ValidRun = run;
                        }
                        TestRunResultComment comment = new TestRunResultComment
                        {
                            ReportName = reportName,
                            ResultComment = resultComment,
                            Sort = sort,
                            Key = key,
                            TestRun = test.ValidRun,
                            IsProtected = isProtected
                        };
                        unitOfWork.Insert(comment);
                    }
                }
                // Reached also when no test has this id, which then commits nothing changed here.
                unitOfWork.Commit(true);
            }
        }

        private static void ReleaseNormalTests(IUnitOfWork unitOfWork, IEnumerable<M2MOrderTest> tests)
        {
            // Materializes once so the Any check and later loops do not re-enumerate a deferred
            // query.
            M2MOrderTest[] releasable = tests as M2MOrderTest[] ?? tests.ToArray();
            if (!releasable.Any())
            {
                return;
            }
            // The user id and server time are read once, so every test in this batch gets the same
            // release stamp.
            int? userId = UserAuthenticator.CurrentUserId;
            DateTime serverTime = unitOfWork.GetServerTime();
            try
            {
                foreach (M2MOrderTest test in releasable)
                {
                    test.ReleaseNormalResults(userId, serverTime);
                }
                unitOfWork.Commit(true);
                // Distinct makes each affected order update its status once; the second Commit
                // saves those status changes.
                foreach (Order order in releasable.Select(t => t.Order).Distinct().ToList())
                {
                    OrderHelper.UpdateStatus(order);
                }
                unitOfWork.Commit(true);
            }
            catch (Exception ex)
            {
                // Failures are logged and shown in a dialog, not rethrown, so the caller's task
                // still completes normally.
                LISLogger.WriteErrorLog(ex, null);
                MessageDialogs.ShowMessage(() => Resources.ReleaseTestError, ReviewStage.Submitted, MessageBoxButtons.OK, "", null);
            }
        }

        /// <summary>
        /// Commits pending order changes, applies reflexive rules, refreshes the test invoice
        /// charges as ready to bill, recomputes order and billing status, then commits again so
        /// those updates are saved.
        /// </summary>
        private static void FinalizeOrder(IRepository<Order> repository, Order order, IUnitOfWork unitOfWork)
        {
            repository.Commit();
            OrderHelper.ApplyReflexiveRules(repository, order.Id, unitOfWork);
            new InsuranceInvoiceBussinesObject(unitOfWork).RefreshInvoiceChargesWithoutPatientResponsibility(order, BillableType.Test, BillChargeStatus.ReadyToBill, false);
            OrderHelper.UpdateStatus(order);
            OrderHelper.UpdateBillingStatus(order);
            repository.Commit();
        }

        public void Dispose()
        {
        }
    }
}
