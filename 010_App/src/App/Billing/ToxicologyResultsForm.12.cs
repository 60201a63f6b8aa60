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

            // With no rows on screen there is nothing to rerun, so no service is created and no
            // call is made.
            if (!tests.Any())
            {
                return;
            }

            // Distinct, so each order is queried once even when several of its tests are selected.
            var orderIds = tests.Select(SelectOrderId)
                                .Distinct()
                                .ToList();

            var resultIdsToRerun = tests.Select(SelectItemId)
                                        .ToList();

            // Results of the same orders whose ratio formula matches the additional info are also
            // sent for rerun, besides the selected rows.
            var extraResultIds = this.orders.Where(order => this.MatchesOrderId(order, orderIds))
                                            .SelectMany(FilterResultsOfType)
                                            .Where(result => this.HasMatchingRatioFormula(result, additionalInfo))
                                            .Select(SelectResultId)
                                            .ToList();

            using (var toxicologyService = this.ProviderService.Create<ResultToxicologyServices>())
            {
                // Reruns are marked and awaited before the reload, so the tests loaded next
                // already carry the rerun flags.
                await Task.Run(() => this.MarkResultsForRerun(toxicologyService, resultIdsToRerun, extraResultIds));

                var entries = await Task.Run(() => this.LoadToxicologyTests(toxicologyService, orderIds));

                var resultGroups = entries.GroupBy(SelectParentOrderId)
                                          .ToList();

                using (var orderServices = this.ProviderService.Create<OrderServices>())
                {
                    var orderComments = await Task.Run(() => this.LoadOrderComments(orderServices, orderIds));

                    // The awaits above may resume off the UI thread, so applying results is
                    // marshalled back to it.
                    this.InvokeOnUiThread3(() => this.ApplyResults(resultGroups, orderComments, additionalInfo));
                }
            }
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.HookInputControls(this);

            // Scanner logging runs on the single-thread scheduler, and its result decides the
            // order grid's sort direction.
            var completed = await Task<bool>.Factory.StartNew(LogConnectedScanners, SingleThreadTaskScheduler.Instance);

            this.OrderData.SortOrder = completed ? SortOrder2.Ascending : SortOrder2.Descending;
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

            // Each query is awaited before the next dequeue, so barcodes run one at a time in scan
            // order while the splash stays up.
            while (this.pendingBarcodes.Any())
            {
                this.pendingBarcodes.TryDequeue(out string code);

                await this.RunQuery(order => order.Code == code);
            }

            SplashHelper.CloseSplash(true);
        }
    }
}
