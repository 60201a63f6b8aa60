/*
 * Releases lab, pathology and toxicology results for given order ids, reviews cached results, and
 * reloads order rows. Each release method creates a disposable service from providerService, looks
 * up release records by order id, and releases their ids inside Task.Run. Reloading fetches orders
 * in batches off the calling thread, marks the matching cached rows unloaded, then applies the
 * fresh orders via InvokeOnUiThread3.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Castle.Core.Internal;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        private async Task ReleaseResultsAsync(IEnumerable<int> orderIds)
        {
            using var resultServices = providerService.Create<ResultServices>();
            // The lookup and release both run inside Task.Run; the service is disposed only after
            // the awaited work finishes, at the end of the method.
            await Task.Run(() => resultServices.Release(resultServices.GetResultReleaseByOrderId(orderIds).Select(x => x.Id).ToList()));
        }

        private async Task ReleasePathologyResultsAsync(IEnumerable<int> orderIds)
        {
            using var resultServices = providerService.Create<ResultPathologyServices>();
            await Task.Run(() => resultServices.Release(resultServices.GetResultReleaseByOrderId(orderIds).Select(x => x.Id).ToList()));
        }

        private async Task ReleaseToxicologyResultsAsync(IEnumerable<int> orderIds)
        {
            using var resultServices = providerService.Create<ResultToxicologyServices>();
            await Task.Run(() => resultServices.Release(resultServices.GetResultReleaseByOrderId(orderIds).Select(x => x.Id).ToList()));
        }

        private async Task ReloadReviewReleaseOrdersAsync(IList<int> ids)
        {
            var orders = await Task.Run(() => LoadOrdersInBatches(ids));

            // When the batch load returns nothing, cached rows keep their loaded state and nothing
            // is applied.
            if (orders.Any())
            {
                isRefreshPending = true;
                // Only cached rows whose Id is in ids are reset, before the new data is applied.
                reviewOrders.Where(x => ids.Contains(x.Id)).ToList().ForEach(x => ResetLoadedState(x));
                InvokeOnUiThread3(() => ApplyLoadedOrders(orders));
            }
        }

        private async Task ReviewResultsAsync(IEnumerable<int> orderIds)
        {
            var results = reviewOrders.SelectMany(x => x.Results).Where(x => orderIds.Contains(x.OrderId)).ToList();

            // Results come from the cached rows, so orders not yet loaded contribute none; with no
            // match no service is created.
            if (results.Any())
            {
                using var resultServices = providerService.Create<ResultServices>();
                await Task.Run(() => resultServices.Review(results.Select(x => x.Id).ToList()));
            }
        }

        // A reset row counts as not loaded until the load manager brings its results back.
        private void ResetLoadedState(ReviewReleaseOrderDTO order) => order.IsLoaded = false;
    }
}
