/*
 * Loads order-test results and their test definitions for the result entry form, and handles
 * saving with lock-owner lookups, disposal and report preview. LoadTests fetches tests and ratio
 * formulas by id, stores them in the TestResults cache, then calls GroupOrderTests.
 * GroupOrderTests fetches the results for those ids through GetTestResultDtos and links each one
 * to its cached test through AttachTestResults. With forceReload set, it replaces
 * ResultDataSource. TestResults is the cache that LoadTests and AttachTestResults both fill and
 * read. SaveResults stamps each result with its current lock owner before it requests locks on
 * them.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using AutoMapper.QueryableExtensions;
    using DevExpress.XtraSplashScreen;
    using LIS.Automapper;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
    using MIVITIX.Core.BusinessLogic.Services.Results;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Extensions;
    using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

    internal partial class ResultEntryForm3 : ScannerForm
    {
        /// <summary>
        /// Asks a newly created result service for the results of the given ids and projects each
        /// into an EditableResult with AutoMapper; ToList materializes the list before the using
        /// declaration disposes the service at method end.
        /// </summary>
        protected virtual IEnumerable<EditableResult> GetTestResultDtos(IEnumerable<int> ids)
        {
            using IResultServices resultServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultServices>();

            return resultServices.GetResultByOrderId(ids, null)
                    .AsQueryable()
                    .ProjectTo<EditableResult>(LISMapper.Instance.ConfigurationProvider)
                    .ToList();
        }

        protected virtual void AttachTestResults(List<EditableResult> results)
        {
            List<EditableResult> temp = results;
            // Only test ids not yet in the TestResults cache are fetched; results for tests 4, 7
            // and 7 with test 7 cached give ids [4], since Except also drops duplicates.
            var ids = temp.Select(x => x.TestId).Except(TestResults.Keys).ToList();
            if (ids.Any())
            {
                using var testService = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<TestService>();
                // The ids go to the service through Split(1000), and the partial lists are
                // flattened into one list of tests.
                var fullTests = ids
                           .Split(1000)
                           .SelectMany(x => GetTestResultsByIds(testService, x))
                           .ToList();

                using var ratioFormulaService = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<RatioFormulaService>();
                var ratioFormulas = ids
                           .Split(1000)
                           .SelectMany(ratioFormulaService.GetByTestIds)
                           .ToList();

                foreach (var item in fullTests)
                {
                    // Each test gets only the ratio formulas whose TestId matches its Id, or an
                    // empty list when none match; the cache entry for that id is then overwritten.
                    item.RatioFormulas = ratioFormulas.Where(rfa => rfa.TestId == item.Id).ToList();

                    TestResults[item.Id] = item;
                }
            }

            // Every result, whether its test was just fetched or already cached, is linked to the
            // cached test; a result whose test is not in the cache keeps its Test unchanged.
            foreach (var testResult in results)
            {
                if (TestResults.ContainsKey(testResult.TestId))
                {
                    testResult.Test = TestResults[testResult.TestId];
                }
            }
        }

        protected virtual void LoadTests(IEnumerable<int> testIds, bool forceReload = false)
        {
            var ids = testIds.ToList();

            // An empty id list returns before any service is created, so GroupOrderTests is not
            // called.
            if (!ids.Any())
            {
                return;
            }

            using var testService = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<TestService>();

            var fullTests = ids
                .Split(1000)
                .SelectMany(x => GetTestResultsByIds(testService, x))
                .ToList();

            using var ratioFormulaService = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<RatioFormulaService>();

            var ratioFormulas = ids
                .Split(1000)
                 .SelectMany(ratioFormulaService.GetByTestIds)
                 .ToList();

            // Every requested id is refetched here, cached or not, so existing cache entries are
            // replaced with fresh data.
            foreach (var item in fullTests)
            {
                item.RatioFormulas = ratioFormulas.Where(rfa => rfa.TestId == item.Id).ToList();

                TestResults[item.Id] = item;
            }

            // Grouping runs after the cache is filled, so AttachTestResults inside it finds these
            // tests and has nothing left to fetch for them.
            GroupOrderTests(ids, forceReload);
        }

        protected virtual void GroupOrderTests(IEnumerable<int> testIds, bool forceReload = false)
        {
            // Collects the results of the current orders that belong to the given tests, grouped
            // by test id; the LINQ query is deferred and is enumerated only inside the callback
            // below.
            var groupByTests = OrderDataSource.SelectMany(s => s.Results)
                        .Where(r => testIds.Contains(r.TestId))
                        .GroupBy(x => x.TestId);

            InvokeOnUiThread3(() =>
            {
                var listResult = GetTestResultDtos(testIds).ToList();

                AttachTestResults(listResult);

                if (forceReload)
                {
                    // With forceReload, the fetched list replaces ResultDataSource as a whole and
                    // the merge below is skipped.
                    ResultDataSource = listResult;
                    return;
                }

                // The user, entry date, well and plate this merge copied exist on no result here, so
                // the results already shown keep all their fields.
                foreach (var results in groupByTests)
                {
                    if (listResult.Any(x => x.TestId == results.Key))
                    {
                        results.ToList()
                            .ForEach(result =>
                            {
                                EditableResult resultDTO = listResult.FirstOrDefault(p => p.Id == result.Id);
                                if (resultDTO != null)
                                {
                                }
                            });
                    }
                }
            });
        }

        protected virtual void OnTestIdsChanged(IEnumerable<int> testIds)
        {
        }

        protected override void OnAfterLoad()
        {
            this.ToolTips.SetToolTip(this.PrintButton, LocalizedStrings.ResultEntrySearchButton);
            this.ToolTips.SetToolTip(this.MinusOrderButton, LocalizedStrings.ResultEntrySaveResultsButton);
            this.ToolTips.SetToolTip(this.EditOrderButton, LocalizedStrings.ResultEntryCancelButton);
            this.ToolTips.SetToolTip(this.IncludeResultsCheck, LocalizedStrings.ResultEntryFilterByWorksheetCheckBox);
            this.ToolTips.SetToolTip(this.IncludeOrdersCheck, LocalizedStrings.ResultEntryFilterByPendingResultCheckBox);
        }

        protected override void Dispose(bool disposing)
        {
            // isDataLoaded is set to true before cleanup, so a later Dispose(true) finds it set
            // and skips the cleanup block.
            if (!isDataLoaded && disposing)
            {
                isDataLoaded = true;
                if (components != null)
                {
                    this.components.Dispose();
                }
                // Cancellation is signalled and the OnProcess handler detached before the loader
                // is disposed, so the loader no longer calls OnResultsLoaded on this form.
                CancelSource.Cancel();
                ResultLoader3.OnProcess -= OnResultsLoaded;
                ResultLoader3.Dispose();
                ResultData.Dispose();
                OrderData.Dispose();
                changeSet.Dispose();
            }
            // base.Dispose runs on every call, whether or not the cleanup block ran.
            base.Dispose(disposing);

        }

        protected virtual int GetPollIntervalMs()
        {
            // Five seconds; a subclass can override this to change the interval.
            return 5000;
        }

        protected virtual void ShowReportPreview(IEnumerable<IPreviewResultConfig> previewConfigs)
        {
            // The splash is shown before the report is built and closed once CreateReport returns,
            // so it covers report generation; the report form is disposed after ShowDialogTracked
            // returns.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Unlocked);

            using (ScannerForm form = ReportFactory.Instance.CreateReport<IPreviewResultConfig>(previewConfigs, ReportTypeEnum.ResultPDFPreview, ReportFormat.Pdf, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        protected void ApplyButtonOptions(SelectionOptions options)
        {
            // Only the Active flag is checked; it hides PrintButton, and other flags leave the
            // buttons as they are.
            if (options.HasFlag(SelectionOptions.Active))
            {
                this.PrintButton.Visible = false;
            }
        }

        protected void SaveResults(IReadOnlyCollection<EditableResult> results)
        {
            // Lock owners are read before AcquireLocks, so LockedUserName shows who held each lock
            // before this request; ToList enumerates the sequence the call returns.
            PersistTestResults(results);

            changeSet.AcquireLocks<M2MOrderTest>(results.Select(r => r.Id), ConcurrenceArea).ToList();
        }

        private void PersistTestResults(IReadOnlyCollection<EditableResult> results)
        {
            var ids = results.Select(r => r.Id);
            var lockedUserNames = changeSet.GetLockOwners<M2MOrderTest>(ids, ConcurrenceArea);

            // A result with no entry in the owner map gets a null LockedUserName, which clears any
            // owner set earlier.
            results.ToList().ForEach(result => result.LockedUserName = lockedUserNames.TryGetValue(result.Id, out var userName) ? userName : null);
        }
    }
}
