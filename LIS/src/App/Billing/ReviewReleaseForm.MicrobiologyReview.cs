/*
 * Sorts the selected review ids into separate id lists by result kind and runs an async handler
 * for each list that is not empty, one after another. Microbiology ids are released on a
 * background thread through a newly created result service, which is disposed once that work
 * finishes. A helper turns microbiology result rows into row keys and distinct order ids for a
 * merge lookup.
 */
#region Using Directives

using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace App.Billing
{
    internal partial class ReviewReleaseForm
    {
        #region Methods

        private async Task OpenMicrobiologyResultsAsync(IReadOnlyCollection<int> reviewIds)
        {
            var filter = new ReleaseFilter();
            filter.ReviewIds = reviewIds;
            var orderResults = this.reviewOrders.Where(filter.IsReleaseReviewIdSelected).SelectMany(DelegateCache.Instance.GetOrderResults).ToList();
            var resultIds = orderResults.Where(DelegateCache.Instance.IsSelectedResultType).Select(DelegateCache.Instance.GetOrderResultId).ToList();
            // These ids come from reviewOrders through the IsReviewIdSelected predicate, not the
            // release predicate used for orderResults, and duplicates are removed.
            var microbiologyResultIds = this.reviewOrders.Where(filter.IsReviewIdSelected).SelectMany(DelegateCache.Instance.GetMicrobiologyResults2).Select(DelegateCache.Instance.GetMicrobiologyResultId).Distinct().ToList();
            var panelResultIds = orderResults.Where(DelegateCache.Instance.IsPanelTest).Select(DelegateCache.Instance.GetPanelResultId).ToList();
            var specialResultIds = orderResults.Where(DelegateCache.Instance.IsSpecialTestType).Select(DelegateCache.Instance.GetSpecialResultId).ToList();
            // The handlers are awaited in sequence, so each starts only after the previous one
            // finishes; an empty list skips its call entirely.
            if (resultIds.Any()) await this.CheckResultsAsync(resultIds);
            if (microbiologyResultIds.Any()) await this.SaveReviewAsync(microbiologyResultIds);
            if (specialResultIds.Any()) await this.ConfirmReleaseAsync(specialResultIds);
            if (panelResultIds.Any()) await this.ValidateOrdersAsync(panelResultIds);
        }

        private async Task SaveReviewAsync(IEnumerable<int> ids)
        {
            var closure = new MicrobiologyClosure();
            closure.OrderIds = ids;
            closure.ResultServices = this.providerService.Create<MicrobiologyResultServices>();
            using (closure.ResultServices)
            {
                // Awaiting inside the using block keeps the service alive until ReleaseRecords has
                // finished on the thread pool.
                await Task.Run(new Action(closure.ReleaseRecords));
            }
        }

        internal async Task<IEnumerable<int>> FindResultRowsAsync(IReadOnlyCollection<OrderMicrobiologyResultDTO> microbiologyResults)
        {
            // Returning early means MergeResultRowsAsync is never called with empty lists.
            if (!microbiologyResults.Any()) return Enumerable.Empty<int>();

            var rowKeys = microbiologyResults.Select(DelegateCache.Instance.GetMicrobiologyRowKey).ToList();
            // Row keys keep one entry per result, but order ids are deduplicated, so two results
            // on one order give two keys and one id.
            var orderIds = microbiologyResults.Select(DelegateCache.Instance.GetMicrobiologyOrderId).Distinct().ToList();

            return await this.MergeResultRowsAsync(rowKeys, orderIds);
        }

        #endregion
    }
}
