/*
 * Handles order selection and result loading for the case concurrency grid. Selected orders
 * without loaded results are queued with priority behind a locked splash screen, and then the
 * loaded handler runs. Whole-table and filtered loads run their queries with Task.Run and a
 * continuation check, all tied to the shared CancelSource, and cancellation is logged. Closing
 * first awaits ExecuteAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        protected virtual async void OnOrderSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            var selectedRows = e.SelectedRows;

            var selectedOrders = OrderList.GetSelectedRowObjects<OrderResultViewModel>().ToList();

            ValidateOrderSelection(selectedOrders);

            // Only selected orders whose results are not yet loaded are queued, the highest ids
            // first.
            var toLoadAccessions = selectedOrders
                .Where(da => !da.IsLoaded)
                .Select(da => da.Id).OrderByDescending(da => da).ToList();

            // The splash is shown only when something needs loading, so selecting already-loaded
            // orders goes straight to the handler.
            if (toLoadAccessions.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394171), false, false, ParentFormState.Locked);

                await ResultsLoader.AddToLoadWithPriority(toLoadAccessions, CancelSource.Token);

                SplashHelper.CloseSplash(true);
            }

            // The flag is true when any row is selected, whether or not anything was loaded.
            OnOrdersLoaded(selectedRows > 0, selectedOrders);
        }

        private async void LoadTable()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396920), false, false, ParentFormState.Locked);

            var ordersToAdd = OrderDataSource.Select(or => or.Id).ToList();

            await LoadResultsAsync(ordersToAdd);

            SplashHelper.CloseSplash(true);
        }

        protected async Task LoadResultEntriesAsync(IEnumerable<int> rowIds)
        {
            var query = new ContainsQuery();
            query.Owner = this;
            query.OrderIds = rowIds;

            try
            {
                // The continuation receives the finished query task, and its boolean result
                // decides whether validation runs.
                var loaded = await Task.Run<ICollection<OrderResultViewModel>>(query.BuildContainsExpression, CancelSource.Token)
                    .ContinueWith<bool>(query.CheckLoadedResult, CancelSource.Token);

                if (!loaded)
                    return;

                // Validation runs with an empty list only after the check reports a successful
                // load.
                ValidateOrderSelection(Enumerable.Empty<OrderResultViewModel>().ToList());
            }
            catch (TaskCanceledException ex)
            {
                LISLogger.WriteErrorLog(ex, null);
            }
        }

        private async Task LoadFilteredOrdersAsync(Expression<Func<OrderResultViewModel, bool>> filter)
        {
            var query = new PredicateQuery();
            query.Owner = this;
            query.Predicate = filter;

            try
            {
                // No query is started once the data source holds the maximum row count or more.
                if (OrderDataSource.Count() >= GetMaxRowCount())
                    return;

                // The check's boolean result is discarded here, so nothing further happens after
                // it returns.
                await Task.Run<ICollection<OrderResultViewModel>>(query.GetOrders, CancelSource.Token)
                    .ContinueWith<bool>(query.CheckLoadedOrders, CancelSource.Token);
            }
            catch (TaskCanceledException ex)
            {
                LISLogger.WriteErrorLog(ex, null);
            }
        }

        protected override async void OnFormClosing(FormClosingEventArgs e)
        {
            await ExecuteAsync();

            base.OnClosing(e);
        }
    }
}
