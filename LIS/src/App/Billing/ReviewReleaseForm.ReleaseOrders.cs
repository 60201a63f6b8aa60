using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Releases the results of the given orders: standard, pathology and toxicology results,
        /// each through its own release by order id.
        /// </summary>
        private async Task ReleaseOrdersAsync(IReadOnlyCollection<int> orderIds)
        {
            await ReleaseResultsAsync(orderIds);
            await ReleasePathologyResultsAsync(orderIds);
            await ReleaseToxicologyResultsAsync(orderIds);
        }
    }
}
