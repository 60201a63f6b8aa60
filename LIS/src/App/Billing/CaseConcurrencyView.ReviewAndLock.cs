/*
 * Carries out review steps for a set of order ids against the form's OrderDataSource: releasing
 * results, reloading results, marking results reviewed and locking orders. Each method flattens
 * every order's results, selects the ones it needs, and hands them to a helper object. Blocking
 * service calls run through Task.Run, and the service objects they use are disposed by using
 * blocks once those calls finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        private async Task ReleaseDataSource(IEnumerable<int> orderIds)
        {
            ReviewDataSession session = new ReviewDataSession();
            session.ReviewIds = orderIds;
            session.Owner = this;
            try
            {
                ReleaseOrdersClosure release = new ReleaseOrdersClosure();
                release.Context = session;
                // Only results that pass the session's IsUnlockedReviewId check are released.
                release.Items = OrderDataSource
                    .SelectMany(DelegateCache.Instance.GetResults)
                    .Where(session.IsUnlockedReviewId)
                    .ToList();
                using (release.ResultServices = CreateResultServices())
                {
                    await Task.Run(() => release.ReleaseOrders());
                    // The ids are read from the released items and made Distinct, so each order is
                    // queried once. For example, results from orders 5, 5 and 7 give ids 5 and 7.
                    release.Ids = release.Items
                        .Select(DelegateCache.Instance.GetOrderId)
                        .Distinct();
                    using (release.OrderServices = ProviderService.Create<OrderServices>())
                    {
                        release.OrderStatuses = await Task.Run(() => release.GetOrderStatuses());
                        release.TestRecords = await Task.Run(() => release.GetTestStatuses());
                        // The changes are applied before the using block disposes OrderServices.
                        InvokeOnUiThread3(release.ApplyReviewChanges);
                    }
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                // Any failure is logged, the splash is closed and a message is shown. The
                // exception is not rethrown, so the caller carries on.
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(() => Resources.ReleaseTestError, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm);
            }
        }

        private async Task LoadResultsAsync(IReadOnlyCollection<int> orderIds)
        {
            List<int> ids = orderIds.ToList();
            OrderList.BeginUpdate();
            OrderList.SelectCollectionContainerAll(false);
            foreach (int id in ids)
            {
                OrderIdMatcher matcher = new OrderIdMatcher();
                matcher.OrderId = id;
                // SingleOrDefault skips ids that have no loaded order, and it throws if two orders
                // share one id.
                OrderResultViewModel order = OrderDataSource.SingleOrDefault(matcher.MatchesOrderId);
                if (order != null)
                {
                    IsOrderValid(order);
                }
            }
            await LoadResultEntriesAsync(ids);
            OrderList.EndUpdate();
        }

        private async Task MarkReviewedAsync(IEnumerable<int> orderIds)
        {
            ReviewSubmission submission = new ReviewSubmission();
            submission.ResultIds = orderIds;
            submission.Results = OrderDataSource
                .SelectMany(DelegateCache.Instance.GetResults)
                .Where(submission.IsReviewable)
                .ToList();
            // When nothing is reviewable, the method returns before any result services are
            // created.
            if (!submission.Results.Any())
            {
                return;
            }
            using (submission.ResultServices = CreateResultServices())
            {
                await Task.Run(() => submission.SubmitReview());
                foreach (ResultReleaseModel result in submission.Results)
                {
                    // These flags are set only after SubmitReview returns, so a failed submit
                    // leaves every result unmarked.
                    result.Reviewed = true;
                    result.ReviewedDate = DateTime.Now;
                }
            }
        }

        private async Task LockOrdersAsync(IReadOnlyCollection<OrderResultViewModel> orders)
        {
            LockOrdersClosure closure = new LockOrdersClosure();
            closure.Owner = this;
            if (!orders.Any())
            {
                return;
            }
            // This query is deferred, so it is evaluated when LockOrders enumerates it on the
            // background thread.
            closure.OrderIds = orders
                .SelectMany(DelegateCache.Instance.GetResults)
                .Select(DelegateCache.Instance.GetRecordId);
            await Task.Run(() => closure.LockOrders());
        }
    }
}
