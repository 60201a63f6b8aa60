/*
 * Loads toxicology orders and their unreleased, uncancelled test results into editable result
 * groups, previews and exports them, and refreshes delta checks. BuildResultGroups drives the
 * load: it builds one group per order, fetches the result rows, saves and attaches them, then
 * hands each group only the rows whose OrderId matches the group's Id. After grouping, each
 * delta-check-eligible result is sent to the toxicology service, and the returned DeltaCheckId is
 * written back on the UI thread. Exporting shows a splash form while the report is built, then
 * closes it before the report dialog opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        #region Methods

        protected override IEnumerable<OrderResultBase> BuildResultGroups(IEnumerable<int> orderIds)
        {
            // Materialized once because the same ids feed both CreateResultGroups and
            // GetTestResultDtos.
            var validOrderIds = orderIds.ToList();

            var resultGridViews = CreateResultGroups(validOrderIds);

            var resultGridViewsGridItems = GetTestResultDtos(validOrderIds).ToList();

            // Rows are saved and attached before they are split across groups. The attach step
            // also runs CheckUnreportableResult on each toxicology row.
            SaveResults(resultGridViewsGridItems);
            AttachTestResults(resultGridViewsGridItems);

            foreach (var item in resultGridViews)
            {
                // A group with no matching OrderId ends up with an empty list. Clearing first
                // keeps rows from an earlier build from being duplicated.
                IEnumerable<EditableResult> validResults = resultGridViewsGridItems
                        .Where(p => p.OrderId == item.Id)
                        .ToList();

                item.Results.Clear();
                item.Results.AddRange(validResults);
            }

            return resultGridViews;
        }

        protected override List<OrderResultBase> CreateResultGroups(IEnumerable<int> orderIds)
        {
            using var resultServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>();
            // ToList runs the projected query while the service is still in scope, because the
            // service is disposed when this method returns.
            var resultGridViews = resultServices.GetOrderResults(orderIds)
                .ProjectTo<RunInfoEntity>(LIS.Automapper.LISMapper.Instance.ConfigurationProvider)
                .Cast<OrderResultBase>()
                .ToList();

            return resultGridViews;
        }

        protected override IEnumerable<EditableResult> GetTestResultDtos(IEnumerable<int> orderIds)
        {
            using var resultServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultToxicologyServices>();
            // Group and profile tests are skipped, as are released or cancelled results, so only
            // entries that can still be edited come back.
            var results = resultServices.GetResultByOrderId(
                orderIds,
                result =>
                    result.Type != TestType.Group &&
                    result.Type != TestType.Profile &&
                    !result.Released &&
                    !result.Cancelled)
                .Cast<ResultToxicologyDTO>()
                .ToList();

            var testResions = new List<ResultToxicology>();
            foreach (var result in results)
            {
                // This is a deferred query over result.Runs, so the Micro branch below changes
                // what it yields. It is only evaluated at the AddRange call.
                IEnumerable<TestRunDTO> validRuns = result.Runs.Where(w => w.Active);
                if (result.Type.Equals(TestType.Micro))
                {
                    // With no ValidRun, an active placeholder run is added and yields one row. An
                    // existing ValidRun that is inactive yields no row.
                    var firstValidRun = result.ValidRun ?? new TestRunDTO() { Active = true };
                    result.Runs.Clear();
                    result.Runs.Add(firstValidRun);
                }
                else
                {
                    // For example, with an active Primary run and an active Repeat run set to
                    // RepeatAndReport with value "QNS", only the Primary run is kept.
                    validRuns = validRuns.Where(w => w.TestType == "Primary"
                        || (w.TestType == "Repeat"
                            && w.RepeatOption == "RepeatAndReport"
                            && w.ResultValue != "QNS"));
                }

                // Each kept run becomes its own ResultToxicology built from the same DTO, so one
                // test with two reportable runs produces two rows.
                testResions.AddRange(validRuns.Select(new ResultClosure { Source = result }.ToResult));
            }

            return testResions;
        }

        protected override void AttachTestResults(List<EditableResult> results)
        {
            // The base attach runs first; only items that are ResultToxicology are then checked.
            base.AttachTestResults(results);

            foreach (var item in results)
            {
                if (item is ResultToxicology result)
                {
                    result.CheckUnreportableResult();
                }
            }
        }

        protected override void OnResultsLoaded(object sender, IEnumerable<OrderResultBase> orders)
        {
            // Processing of the loaded orders is deferred to the UI thread through the closure.
            var callback = new CallbackClosure { Processor = this, Orders = orders };
            InvokeOnUiThread3(callback.ProcessOrders);
        }

        protected override int GetPollIntervalMs()
        {
            return Preferences.ToxicologyMaxAllowedOrdersResultEntry;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override bool CanEditOrder(PatientOrder order)
        {
            return comments.Remove(order as OrderResultEntity);
        }

        protected override bool CanEditResult(EditableResult result)
        {
            return cases.Remove(result as ResultToxicology);
        }

        protected override void LoadResultRows(Dictionary<string, object> options)
        {
            // Selected rows are used when there is a selection; otherwise every row in the data
            // source is used.
            var source = ResultData.HasSelection
                ? ResultData.GetRows<EditableResult>().ToList()
                : ResultDataSource.ToList();

            // Cumulative and combo tests are excluded, as are inactive or released rows; if
            // nothing remains, no preview configs are bound.
            var resultEntriesSelected = source.Cast<ResultToxicology>().Where(
                result => (
                    result.Type != TestType.Cumulative
                    && result.Type != TestType.Combo)
                    && result.Active && !result.Released)
                .ToList();

            if (!resultEntriesSelected.Any())
            {
                return;
            }

            BindPreviewConfigs(resultEntriesSelected);
        }

        protected override void ExportReportForSelection(Dictionary<string, object> options)
        {
            // Distinct makes an order selected more than once appear in the report only once. An
            // empty selection returns before any splash is shown.
            var orderIdsSelected = OrderData.SelectedIds.Distinct().ToList();

            if (!orderIdsSelected.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(82519),
                false,
                false,
                ParentFormState.Locked);

            // The report is created while the splash is up and is disposed when this method
            // returns, after the dialog call.
            using var reportOptions = ReportFactory.Instance.CreateReport<int>(
                orderIdsSelected,
                ReportTypeEnum.Status,
                ReportFormat.Toxicology,
                null,
                null,
                null);

            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(reportOptions, this);
        }

        protected override IPreviewResultConfig CreatePreviewConfig(EditableResult resultEntrySelected, bool validOnly = false)
        {
            // Anything that is not a toxicology result gets no preview config.
            var resEntry = resultEntrySelected as ResultToxicology;

            if (resEntry == null)
            {
                return null;
            }

            var previewOrderResultOptions = new ToxicologyPreviewResultConfig
            {
                ShowAllTest = false,
                Category = ReportCategory.Toxicology,
                OrderId = resEntry.OrderId,
                TestId = resEntry.TestId,
                CutOff = resEntry.CutOff,
                ReportAs = resEntry.ReportAs,
                ToxicologyVerificationValue = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(resEntry.RxVerification, true),
                SpecialResult = resEntry.SpecialResult,
                ResultComment = resEntry.Comments,
                ClinicalRangeComment = resEntry.ClinicalRangeComment,
            };

            return previewOrderResultOptions;
        }

        protected override void GroupOrderTests(IEnumerable<int> orderIds, bool validateBlockDeltaChecks = false)
        {
            var _validOrderIds = orderIds.ToList();
            // An empty id list skips both the base grouping and the delta-check refresh.
            if (!_validOrderIds.Any())
            {
                return;
            }

            base.GroupOrderTests(_validOrderIds, validateBlockDeltaChecks);

            if (!Preferences.CheckDeltaChecks)
            {
                return;
            }

            using var resultToxicologyServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultToxicologyServices>();
            // Collects results from every grouped order whose type can carry a delta check; the
            // Cast expects each of them to be a ResultToxicology.
            var gridItems = comments
                .SelectMany(res => res.Results)
                .Where(resultView => resultView.Type == TestType.Micro 
                    || resultView.Type == TestType.Codified 
                    || resultView.Type == TestType.Numeric 
                    || resultView.Type == TestType.Calculated)
                .Cast<ResultToxicology>();

            foreach (var result in gridItems)
            {
                var deltaCheckToRefresh = new ResultDeltaCheckDTO
                {
                    TestId = result.Test.Id,
                    Type = result.Type,
                    ResultType = result.ResultType,
                    DeltaChecks = result.Test.DeltaChecks,
                    OrderId = result.OrderId,
                    OrderCollectionDate = result.OrderCollectionDate,
                    Result = result.Result
                };

                // The service call fills DeltaCheckId on the DTO, which is read back on the next
                // line.
                resultToxicologyServices.RefreshDeltaCheck(deltaCheckToRefresh);
                // The lambda captures the DTO declared inside this iteration, so each row receives
                // its own id when the UI thread runs it.
                InvokeOnUiThread3(() => result.DeltaCheckId = deltaCheckToRefresh.DeltaCheckId);
            }
        }

        #endregion Methods
    }
}
