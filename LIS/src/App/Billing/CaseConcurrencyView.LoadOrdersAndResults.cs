/*
 * Gathers the orders selected in the grid, looks up order results through the order service with a
 * filtered expression, and builds per-order result groups for release, with each result given its
 * cached test configuration. Derived forms supply the abstract hooks and may override the virtual
 * steps. GetResultGroups runs its steps in a fixed order: create the groups, fetch release
 * entries, check concurrency, fill in test configurations, then put each order's results into its
 * group. The TestResults dictionary is a cache of test configurations kept across calls. Dispose
 * cancels pending work and detaches the results loader before releasing the controls.
 */
#pragma warning disable
#region Using directives
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;

using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using AutoMapper.QueryableExtensions;
using LIS.Automapper;
using LIS.Express.ViewModels.Results;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Core.Extensions;

#endregion

namespace App.Billing
{
    internal partial class CaseConcurrencyView
    {
        protected bool ValidateIds(IEnumerable<int> orderIds)
        {
            bool
                result = false;
            // The lambda writes the captured local, so the value returned stays false unless the
            // delegate has run by the time this method returns.
            InvokeOnUiThread3(() => result = IsMaxResultReleasePercentage(orderIds));
            return result;
        }

        /// <summary>
        /// Empty by default, so a derived form that does not override it ignores loaded orders.
        /// </summary>
        protected virtual void OnOrdersLoaded(bool hasOrders, List<OrderResultViewModel> orders)
        {
        }

        protected void LoadOrders()
        {
            List<OrderResultViewModel>
                gridResults = OrderList.GetSelectedRowObjects<OrderResultViewModel>().ToList();
            // hasOrders is false exactly when no grid row is selected, in which case an empty list
            // is passed.
            OnOrdersLoaded(gridResults.Count > 0, gridResults);
        }

        protected virtual void ValidateResults(IEnumerable<ResultReleaseModel> releases)
        {
            List<ResultReleaseModel>
                results = releases.ToList();
            int
                count = results.Count;
            // On an empty list every flag is false. The unreleased and released flags cover
            // opposite cases, so for a non-empty list at least one of them is true.
            bool
                hasAnyCorrectionMade = results.Any(result => result.IsLocked),
                hasResultWithoutAnyValidation = results.Any(result => !result.Reviewed),
                hasResultWithAnyBlockValidation = results.Any(result => !result.Released),
                hasResultWithWorksheet = results.Any(result => result.Released),
                hasResultWithAnyLI = results.Any(result => result.MarkedForReRun);
            // Each later condition also needs a non-empty list with no locked result. Example: two
            // unlocked results, one unreviewed, both released: the first, second, third and fifth
            // calls get true, and the fourth gets false because no result is unreleased.
            ErrorProvider.SetExportOptions(count > 0, new[] { NoResultsMessage });
            ErrorProvider.SetExportOptions(count > 0 && !hasAnyCorrectionMade, new[] { InvalidStatusMessage });
            ErrorProvider.SetExportOptions((count > 0 && !hasAnyCorrectionMade) && hasResultWithoutAnyValidation, new[] { DuplicateMessage });
            ErrorProvider.SetExportOptions((count > 0 && !hasAnyCorrectionMade) && hasResultWithAnyBlockValidation && !hasResultWithAnyLI, new[] { ReleasedMessage });
            ErrorProvider.SetExportOptions((count > 0 && !hasAnyCorrectionMade) && hasResultWithWorksheet, new[] { CancelledMessage });
        }

        protected virtual ICollection<OrderResultViewModel> GetOrders(Expression<Func<OrderResultViewModel, bool>> predicate)
        {
            // The status check is added to the caller's predicate, so orders whose Status casts to
            // 32 are left out whatever the predicate allows.
            Expression<Func<OrderResultViewModel, bool>>
                filter = predicate.And<OrderResultViewModel>(order => (int)order.Status != 32);
            // The service filters on DTOs, so the view-model expression is translated into a DTO
            // expression, and the rows are projected back to view models.
            Expression<Func<OrderResultDTO, bool>>
                mappedFilter = LISMapper.Instance.Mapper.Map<Expression<Func<OrderResultViewModel, bool>>, Expression<Func<OrderResultDTO, bool>>>(filter);
            using (IOrderServices orderServices = ProviderService.Create<OrderServices>())
            {
                // ToList runs the query before the using block disposes the service.
                return orderServices.GetOrderResultsFromView(mappedFilter).ProjectTo<OrderResultViewModel>(LISMapper.Instance.ConfigurationProvider).ToList();
            }
        }

        // Called by this view (LoadOrders, the release steps), written by each derived form.
        protected abstract bool CanProcessOrder(OrderResultViewModel order);

        protected abstract bool IsOrderValid(OrderResultViewModel order);

        protected abstract bool IsResultValid(ResultReleaseModel result);

        protected abstract void ValidateSelection();

        /// <summary>
        /// Applies the loaded orders to the orders already listed (results, cases, comments),
        /// on the UI thread; the derived forms call this first and then do their own part.
        /// </summary>
        protected virtual void OnResultsLoaded(object sender, IEnumerable<PatientOrderDto> orders)
        {
            var copier = new OrderCopier { OrderUpdates = orders, Owner = this };
            // The copy is run through InvokeOnUiThread3, and the loaded orders reach it through
            // OrderUpdates.
            InvokeOnUiThread3(copier.CopyOrderUpdates);
        }

        protected abstract List<PatientOrderDto> CreateResultGroups(IEnumerable<int> orderIds);

        protected abstract System.Threading.Tasks.Task<ResultEntryForm3> FetchResultsAsync(IEnumerable<int> orderIds);

        /// <summary>
        /// A form that builds no preview of its results returns none, like the derived forms do for
        /// result models they do not handle.
        /// </summary>
        protected virtual MIVITIX.LIS.Reports.Express.ReportConfig.Preview.IPreviewResultConfig ConvertToPreviewConfig(ResultReleaseModel result, bool showAllTest = false)
        {
            // Callers must handle a null preview.
            return null;
        }

        protected virtual IEnumerable<PatientOrderDto> GetResultGroups(IEnumerable<int> ids)
        {
            List<int>
                orderIds = ids.ToList();
            List<PatientOrderDto>
                orders = CreateResultGroups(orderIds);
            List<ResultReleaseModel>
                results = GetResultEntries(orderIds).ToList();
            // Concurrency is checked on the fetched results before they get their test
            // configurations and are put into the groups.
            CheckConcurrency(results);
            LoadTestResults(results);
            // Results are bucketed by OrderId. An order with no results keeps its current Results
            // list untouched.
            foreach (IGrouping<int, ResultReleaseModel>
                         grouping in results.GroupBy(result => result.OrderId).ToList())
            {
                Action
                    action = delegate
                    {
                        PatientOrderDto
                                order = orders.SingleOrDefault(item => item.Id == grouping.Key);
                        if (order != null)
                        {
                            // Clearing first keeps a repeated load from adding the same results
                            // twice.
                            order.Results.Clear();
                            order.Results.AddRange(grouping);
                        }
                    };
                action();
            }
            return orders;
        }

        protected virtual IEnumerable<ResultReleaseModel> GetResultEntries(IEnumerable<int> orderIds)
        {
            using (IResultServices resultServices = CreateResultServices())
            {
                IQueryable<ResultReleaseDTO>
                    results = resultServices.GetResultReleaseByOrderId(orderIds, null).AsQueryable();
                // Drops cancelled releases and releases without a ValidRunId, and builds the list
                // before the service is disposed.
                return results.Where(release => !release.Cancelled && release.ValidRunId.HasValue).ProjectTo<ResultReleaseModel>(LISMapper.Instance.ConfigurationProvider).ToList();
            }
        }

        protected virtual void LoadTestResults(List<ResultReleaseModel> results)
        {
            // Except yields distinct ids not yet cached. For example, TestIds 5, 5, 7 with 7
            // cached gives [5].
            List<int>
                missingTestIds = results.Select(result => result.TestId).Except(TestResults.Keys).ToList();
            if (missingTestIds.Any())
            {
                using (ITestService testService = ProviderService.Create<TestService>())
                {
                    // The missing ids are requested in the chunks that Split(1000) produces, and
                    // the returned configurations are flattened into one list.
                    foreach (MIVITIX.Core.DataTransferObjects.Results.DeltaCheck.ResultDeltaCheckDTO test in missingTestIds.Split(1000).SelectMany(ids => testService.GetResultConfigurationByConfigPk(ids)).ToList())
                    {
                        // Assigning through the indexer overwrites a duplicate id rather than
                        // throwing.
                        TestResults[test.Id] = test;
                    }
                }
            }

            foreach (ResultReleaseModel result in results)
            {
                // A result whose TestId is not a key keeps its current Test value.
                if (TestResults.ContainsKey(result.TestId))
                {
                    result.Test = TestResults[result.TestId];
                }
            }
        }

        protected override void ApplyToolTips()
        {
            // The search button and the auto-refresh check get their tooltip text from
            // LocalizedStrings.
            ToolTips.SetToolTip(SearchButton, LocalizedStrings.ResultEntrySearchButton);
            ToolTips.SetToolTip(AutoRefreshCheck, LocalizedStrings.ResultEntryFilterByWorksheetCheckBox);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:DevExpress.XtraEditors.XtraForm" />, and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true" /> to release both managed and unmanaged resources;
        /// <see langword="false" /> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // Cancelling first lets pending loads see cancellation before the handler is
                // detached and the loader disposed.
                CancelSource.Cancel();
                // Detaching means the loader no longer holds a reference to this form's
                // OnResultsLoaded.
                ResultsLoader.OnProcess -= OnResultsLoaded;
                ResultsLoader.Dispose();
                ErrorProvider.Dispose();
                OrderList.Dispose();
                DataSource.Dispose();
            }

            // The base form is disposed whether disposing is true or false.
            base.Dispose(disposing);
        }
    }
}
