/*
 * Provides overridable hooks for a results-entry screen that links an order grid and a result
 * grid. It registers the grids' refresh and export handlers and sets the Excel export to write
 * comments as plain text. Results for a set of order ids are loaded in a background loader that
 * queries the order service and fills result groups by order id. When a grid refreshes, it either
 * builds report previews from result rows or opens a PDF report for the selected order ids.
 * Several steps run through InvokeOnUiThread3, using small state objects to carry the input and
 * read back a result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Forms.Results;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Core.Extensions;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace App.Billing
{
    internal partial class ResultEntryForm3 : ScannerForm
    {
        protected virtual void LoadResultRows(Dictionary<string, object> parameters)
        {
            // With a grid selection, only the selected rows are previewed; otherwise every row in
            // ResultDataSource is previewed.
            var resultDataSource = ResultData.HasSelection
                ? ResultData.GetSelectedRowObjects<EditableResult>().ToList()
                : ResultDataSource.ToList();

            // When there are no rows, no preview window is opened.
            if (!resultDataSource.Any())
            {
                return;
            }

            BindPreviewConfigs(resultDataSource);
        }

        protected virtual void BindPreviewConfigs(IReadOnlyCollection<EditableResult> results)
        {
            // Builds one preview config per result, in the same order, and shows them all in a
            // single preview call.
            var previewConfigs = results.Select<EditableResult, IPreviewResultConfig>(BuildPreviewConfig).ToList();

            ShowReportPreview(previewConfigs);
        }

        protected virtual void ReleaseOrderItems(List<PatientOrder> orders)
        {
            // Every order is processed first, and the grid is refreshed once at the end rather
            // than once per order.
            foreach (var order in orders)
            {
                order.ProcessResults();
            }

            OrderData.RefreshEngine(false);
        }

        protected virtual void ReleaseResultItems(List<EditableResult> results)
        {
            // Each result's edits are reverted before a single grid refresh, so the grid redraws
            // with the restored values.
            foreach (var result in results)
            {
                result.RevertChanges();
            }

            ResultData.RefreshEngine(false);
        }

        protected virtual OrderEntryForm2 CreateDefaultSearchCriteria()
        {
            // Default criteria allow and check every order status including held ones, all billing
            // states and types, all tests and full access.
            return new OrderEntryForm2(
                new LIS.Express.Forms.Orders.OrderStatusArgs { Visible = OrderStatus.ALL_ANY_HELD, Checked = OrderStatus.ALL_ANY_HELD },
                BillingStatus.ALL_ANY,
                BillingType.ALL_ANY,
                TestType.All,
                OrderSearchFilter.ALL,
                false,
                null,
                LIS.Properties.Resources.ResultsEntry,
                null,
                PermissionFlags2.FullAccess,
                null);
        }

        /// <summary>
        /// Returns true only when LoadSortedIds completes without throwing; the exception is
        /// logged, Release is run on the UI thread and false is returned.
        /// </summary>
        protected virtual bool TryProcessOrders(IEnumerable<PatientOrder> orders)
        {
            var selection = new OrderSelectionState
            {
                Synchronizer = this,
                Orders = orders
            };

            try
            {
                InvokeOnUiThread3(selection.LoadSortedIds);
                return true;
            }
            catch (Exception ex)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
            }

            InvokeOnUiThread3(selection.Release);

            return false;
        }

        protected virtual void ExportReportForSelection(Dictionary<string, object> parameters)
        {
            // The selected ids are copied to a list once, so the empty check and the report both
            // use the same set.
            var selectedIds = OrderData.LoadedSelectedIds.ToList();
            if (!selectedIds.Any())
            {
                return;
            }

            // The splash covers the time it takes to build the report and is closed before the
            // modal dialog opens, so it does not sit over the dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Unlocked);

            // The using block disposes the report form once the dialog has closed.
            using (ScannerForm reportForm = ReportFactory.Instance.CreateReport<int>(selectedIds, ReportTypeEnum.SelectedOrdersReport, ReportFormat.Pdf, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(reportForm, this);
            }
        }

        protected virtual void ConfigureLoaders()
        {
            // Each refresh of the order grid runs ExportReportForSelection, and its export request
            // goes to OnGridSelectionChangedAsync.
            OrderData.CreateEngine<PatientOrder>(ConfigureOrderColumns);
            OrderData.ShowRowIndicator = true;
            OrderData.HeaderPanelVisible = true;
            OrderData.TertiaryButtonVisible = true;
            OrderData.SecondaryButtonVisible = true;
            OrderData.ExportRequested += OnGridSelectionChangedAsync;
            OrderData.AddDataRefreshedHandler(ExportReportForSelection);
        }

        protected virtual void OnShown2()
        {
        }

        protected virtual void ConfigureResultView()
        {
            ResultData.ShowRowIndicator = true;
            ResultData.HeaderPanelVisible = true;
            ResultData.TertiaryButtonVisible = true;
            ResultData.SecondaryButtonVisible = true;
            // Each refresh of the result grid runs LoadResultRows, which builds the report
            // previews.
            ResultData.ExportRequested += OnResultsSelectionChanged;
            ResultData.AddDataRefreshedHandler(LoadResultRows);

            // Each exported xlsx cell passes through HandleCustomizeCell before it is written.
            var xlsxExportOptions = new XlsxExportOptionsEx();
            xlsxExportOptions.CustomizeCell += HandleCustomizeCell;
            ResultData.SetXlsxExportOptions(xlsxExportOptions);

            IncludeOrdersCheck.Checked = true;
            IncludeResultsCheck.Checked = true;
        }

        private void HandleCustomizeCell(CustomizeCellEventArgs e)
        {
            var columnFieldName = e.ColumnFieldName;

            // The column name is read from the Comments property expression, so the check follows
            // a rename of the property.
            if (columnFieldName == TypeUtils.GetPropertyName<EditableResult, string>(m => m.Comments))
            {
                // Only data cells are converted to plain text; header cells keep their text, and
                // Handled tells the exporter to use the new value.
                if (e.AreaType == SheetAreaType.DataArea)
                {
                    e.Value = HtmlHelper.ExtractPlainText(e.Value as string);
                    e.Handled = true;
                }
            }
        }

        protected virtual void InitializeResultsLoader()
        {
            // The loader runs BuildResultGroups for batches of order ids under the shared
            // cancellation token, and OnResultsLoaded receives what it produces.
            ResultLoader3 = new LoadDataManager<IEnumerable<OrderResultBase>>(orderIds => BuildResultGroups(orderIds), 10, CancelSource.Token);
            ResultLoader3.OnProcess += OnResultsLoaded;
        }

        protected virtual bool TryBuildResults(IEnumerable<int> ids)
        {
            // Result starts as false, so false is returned unless ComputeOrderFlags sets it during
            // the UI-thread call.
            var state = new BuildResultsState
            {
                Synchronizer = this,
                Ids = ids,
                Result = false
            };

            InvokeOnUiThread3(state.ComputeOrderFlags);

            return state.Result;
        }

        protected bool TryRefreshResults(IEnumerable<int> ids)
        {
            // Same pattern as TryBuildResults, with the flag computed by ComputeResultFlags.
            var state = new RefreshResultsState
            {
                Synchronizer = this,
                Ids = ids,
                Result = false
            };

            InvokeOnUiThread3(state.ComputeResultFlags);

            return state.Result;
        }

        protected virtual void OnOrdersChanged(bool hasOrders, List<PatientOrder> orders)
        {
        }

        protected void RefreshOrders()
        {
            var field = OrderData.GetSelectedRowObjects<PatientOrder>().ToList();

            // The first argument is true only when at least one order row is selected.
            OnOrdersChanged(field.Count > 0, field);
        }

        protected virtual void UpdateActionStates(IEnumerable<EditableResult> results)
        {
            // The results are counted once, and the export options are enabled only when the count
            // is above zero.
            int count = results.Count();

            ResultData.SetExportOptions(count > 0, new[] { ResourceStrings.GetString2(212758), ResourceStrings.GetString2(213399) });
        }

        protected virtual ICollection<PatientOrder> FindOrders(Expression<Func<PatientOrder, bool>> filter)
        {
            Expression<Func<PatientOrder, bool>> predicate = filter;
            // Cancelled orders are always excluded, whatever filter the caller passes.
            predicate = ExpressionCombiner.And<PatientOrder>(predicate, omodel => omodel.Status != OrderStatus.Cancelled);

            // The predicate is mapped onto OrderResultDTO so the service can query its view, and
            // the rows are projected back to PatientOrder.
            var mappedPredicate = LISMapper.Instance.Mapper.Map<Expression<Func<PatientOrder, bool>>, Expression<Func<OrderResultDTO, bool>>>(predicate);
            var orderServices = ProviderService.Create<OrderServices>();

            try
            {
                // ToList runs the query before the finally block disposes the service, so no query
                // is left to run against a disposed service.
                return AutoMapper.QueryableExtensions.Extensions.ProjectTo<PatientOrder>(orderServices.GetOrderResultsFromView(mappedPredicate), LISMapper.Instance.ConfigurationProvider, Array.Empty<Expression<Func<PatientOrder, object>>>()).ToList();
            }
            finally
            {
                if (orderServices != null)
                {
                    orderServices.Dispose();
                }
            }
        }

        protected virtual IEnumerable<OrderResultBase> BuildResultGroups(IEnumerable<int> ids)
        {
            // The ids are materialized once so that both lookups see the same sequence.
            var idList = ids.ToList();
            var resultGroups = CreateResultGroups(idList);
            var testResults = GetTestResultDtos(idList).ToList();

            AttachTestResults(testResults);

            // When any ids are selected or filtered, only results matching the worksheet or the
            // test are saved; Union keeps a result that matches both only once.
            if (SelectedIds.Any() || FilteredIds.Any())
            {
                var worksheetResults = testResults.Where(MatchesWorkSheet);
                var testMatches = testResults.Where(MatchesTest);
                var filteredResults = worksheetResults.Union(testMatches).ToList();

                SaveResults(filteredResults);
            }
            else
            {
                SaveResults(testResults);
            }

            // Each group holds every loaded test result for one order id, not just the filtered
            // ones, and replaces that result group's Results. Groups with no matching key are
            // dropped, result groups with no test results keep their current Results, and
            // SingleOrDefault throws if two result groups share a key.
            foreach (var group in testResults.GroupBy<EditableResult, int>(DelegateCache.Instance.ItemOrderIdValue).ToList())
            {
                var matcher = new GroupKeyMatcher
                {
                    Group = group
                };

                var resultGroup = resultGroups.SingleOrDefault(matcher.MatchesGroupKey);

                if (!(resultGroup is null))
                {
                    resultGroup.Results.Clear();
                    resultGroup.Results.AddRange(group);
                }
            }

            return resultGroups;
        }
    }
}
