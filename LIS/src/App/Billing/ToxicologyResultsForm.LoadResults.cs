/*
 * Loads toxicology results for the rows in the result grid and applies them to the form, and also
 * handles form start-up and working through queued barcodes. LoadResultsAsync gathers order and
 * result ids into one ApplyResultsState object. The background steps started with Task.Run and the
 * final UI-thread step all read from and write to that shared state. Each background step is
 * awaited before the next begins, so marking for rerun, loading tests and loading order comments
 * happen in that order.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.LIS.Core.Extensions.Schedulers;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        private async Task LoadResultsAsync(UpdatedResultAdditionalInfoDTO additionalInfo)
        {
            var tests = this.ResultData.GetRows<ToxicologyResult2>().ToList();

            // With no grid rows the method returns here, so no service is created.
            if (!tests.Any())
            {
                return;
            }

            var state = new ApplyResultsState { Form = this, Tests = tests, AdditionalInfo = additionalInfo };
            // Distinct keeps each order id only once, even when several rows belong to the same
            // order.
            state.OrderIds = tests.Select(DelegateCache2.Instance.SelectOrderId)
                                .Distinct()
                                .ToList();

            state.ResultIdsToRerun = tests.Select(DelegateCache2.Instance.SelectItemId)
                                        .ToList();

            // Only results on orders that appear in the grid are considered, further filtered by
            // the state's ratio-formula check.
            state.ExtraResultIds = this.orders.Where(state.MatchesOrderId)
                                            .SelectMany(DelegateCache2.Instance.FilterResultsOfType)
                                            .Where(state.HasMatchingRatioFormula)
                                            .Select(DelegateCache2.Instance.SelectResultId)
                                            .ToList();

            using (state.ToxicologyService = this.ProviderService.Create<ResultToxicologyServices>())
            {
                await Task.Run(state.MarkResultsForRerun);

                // This runs only after marking for rerun has finished.
                var entries = await Task.Run(state.LoadToxicologyTests);

                // Loaded entries are grouped by parent order id, for example three entries from
                // two orders give two groups.
                state.ResultGroups = entries.GroupBy(DelegateCache2.Instance.SelectParentOrderId)
                                          .ToList();

                using (var orderServices = this.ProviderService.Create<OrderServices>())
                {
                    state.OrderServices = orderServices;
                    state.OrderComments = await Task.Run(state.LoadOrderComments);

                    // This call sits inside both using blocks, so the state's services are not yet
                    // disposed when it is invoked.
                    this.InvokeOnUiThread3(state.ApplyResults);
                }
            }
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.HookInputControls(this);

            // Scanner logging runs on the single-thread scheduler, and its result decides the
            // order grid's scanner status icon.
            var completed = await Task<bool>.Factory.StartNew(LogConnectedScanners, SingleThreadTaskScheduler.Instance);

            // A true result from scanner logging sets ascending, and false sets descending.
            this.OrderData.ReportOptions = completed ? SortOrder2.Ascending : SortOrder2.Descending;
        }

        private async Task DrainPendingBarcodesAsync()
        {
            SplashHelper.ShowSplashForm(this,
                                        true,
                                        true,
                                        ResourceStrings.GetString2(14725),
                                        ResourceStrings.GetString2(217023),
                                        false,
                                        false,
                                        ParentFormState.Unlocked);

            // Barcodes are handled one at a time, and each batch fill is awaited before the next
            // code is dequeued.
            while (this.pendingBarcodes.Any())
            {
                this.pendingBarcodes.TryDequeue(out string code);

                await this.FillBatchAsync(order => order.Code == code);
            }

            SplashHelper.CloseSplash(true);
        }
    }
}
