using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    /// <summary>
    /// Release of picked results by result id: standard (and calculated or quantitative
    /// toxicology) results, pathology and molecular results, panel results and microbiology
    /// results each go through their own result service.
    /// </summary>
    internal partial class ReviewReleaseForm : ScannerForm
    {
        private async Task CheckResultsAsync(List<int> resultIds)
        {
            using var resultServices = providerService.Create<ResultServices>();
            await Task.Run(() => resultServices.Release(resultIds));
        }

        private async Task ConfirmReleaseAsync(List<int> resultIds)
        {
            using var resultServices = providerService.Create<ResultPathologyServices>();
            await Task.Run(() => resultServices.Release(resultIds));
        }

        private async Task ValidateOrdersAsync(List<int> resultIds)
        {
            using var resultServices = providerService.Create<ResultServices>();
            await Task.Run(() => resultServices.Release(resultIds));
        }

        /// <summary>
        /// Reloads the review orders that hold the given standard or microbiology results, so the
        /// rows in reviewOrders are the fresh objects afterwards.
        /// </summary>
        private async Task RefreshResultsAsync(List<int> resultIds)
        {
            List<int> orderIds = reviewOrders
                .Where(order => order.Results.Any(result => resultIds.Contains(result.Id))
                             || order.MicrobiologyResults.Any(result => resultIds.Contains(result.Id)))
                .Select(order => order.Id)
                .ToList();
            await ReloadReviewReleaseOrdersAsync(orderIds);
        }

        /// <summary>
        /// The picked review orders; results are released only from those not on hold, while
        /// microbiology results come from every picked order.
        /// </summary>
        private sealed class ReleaseFilter
        {
            public IReadOnlyCollection<int> ReviewIds;

            internal bool IsReleaseReviewIdSelected(ReviewReleaseOrderDTO order)
            {
                return ReviewIds.Contains(order.Id) && !order.IsOnHoldResult;
            }

            internal bool IsReviewIdSelected(ReviewReleaseOrderDTO order)
            {
                return ReviewIds.Contains(order.Id);
            }
        }

        /// <summary>
        /// ReviewIds holds the picked result rows (result ids) and OrderIds their orders.
        /// </summary>
        private sealed class OrderFilterScope
        {
            public IEnumerable<int> ReviewIds;
            public IEnumerable<int> OrderIds;

            internal bool IsReviewIdSelectedForRelease(ReviewReleaseOrderDTO order)
            {
                return OrderIds.Contains(order.Id);
            }

            internal bool IsOrderIdSelectedForFilter(OrderResultDTO result)
            {
                return ReviewIds.Contains(result.Id);
            }

            internal bool IsMicrobiologyOrderIdSelected(OrderMicrobiologyResultDTO result)
            {
                return ReviewIds.Contains(result.Id);
            }
        }

        private sealed class OrderIdListFilter
        {
            public List<int> OrderIds;

            internal bool IsOrderIdSelectedInList(OrderResultDTO result)
            {
                return OrderIds.Contains(result.OrderId);
            }
        }

        /// <summary>
        /// Releases the given microbiology results through the microbiology result service.
        /// </summary>
        private sealed class MicrobiologyClosure
        {
            public IEnumerable<int> OrderIds;
            public MicrobiologyResultServices ResultServices;

            internal void ReleaseRecords()
            {
                ResultServices.Release(OrderIds.ToList());
            }
        }
    }
}
