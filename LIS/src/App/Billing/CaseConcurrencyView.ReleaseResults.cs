/*
 * Releases reviewed results in bulk and tells the user about the ones held back.
 * ReleaseReviewedResultsAsync maps review ids to their orders through ResultDataSource and
 * OrderDataSource. It passes the results on orders that are not on hold to ReleaseDataSource and
 * then builds a message naming the held tests, orders and cases. ReleaseOrdersAsync releases every
 * result of the given orders without checking for holds.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Threading.Tasks;

    using MIVITIX.Core.DataTransferObjects.Common.Cases;

    internal partial class CaseConcurrencyView : ScannerForm
    {
        /// <summary>
        /// Returns only the ids actually released. For example, with reviewIds {1, 2}, where result
        /// 1 sits on a free order and result 2 on a held one, it releases [1], reports result 2 as
        /// held and returns [1].
        /// </summary>
        async Task<IEnumerable<int>> ReleaseReviewedResultsAsync(
            IReadOnlyCollection<int> reviewIds)
        {
            // Empty input returns at once, without querying any data source.
            if (!reviewIds.Any()) return Enumerable.Empty<int>();

            // Distinct makes each order appear once even when several reviewed results belong to
            // it.
            var orderIds = this.ResultDataSource.Where(e1 => reviewIds.Contains(e1.Id)).Select(e2 => e2.OrderId).Distinct().ToList();
            var orders = this.OrderDataSource.Where(e4 => orderIds.Contains(e4.Id)).ToList();

            var releasableOrders = orders.Where(e => !e.IsOnHoldResult).ToList();
            var releasedIds = releasableOrders.SelectMany(e => e.Results).Where(e6 => reviewIds.Contains(e6.Id)).Select(e5 => e5.Id).ToList();
            // The release call is skipped when no reviewed result is releasable.
            if (releasedIds.Any()) await this.ReleaseDataSource(releasedIds);

            var heldOrders = orders.Where(e => e.IsOnHoldResult).ToList();

            if (heldOrders.Any())
            {
                var accessionNumbers = "";
                if (orders.Any())
                {
                    // Aggregate needs at least one element, and heldOrders has one inside this
                    // branch, so the codes join as "A, B".
                    accessionNumbers = heldOrders.Select(e => e.Code).Aggregate((a, b) => a + ", " + b);

                }
                // Held results are the reviewed ids that were not released, matched against the
                // results of the held orders.
                var unreleasedIds = reviewIds.Except(releasedIds).ToList();

                var heldResults = heldOrders.SelectMany(e => e.Results).Where(e => unreleasedIds.Contains(e.Id)).ToList();
                var testNames = "";
                if (heldResults.Any())
                {
                    testNames = heldResults.Select(e => e.TestName).Aggregate((a, b) => a + ", " + b);

                }

                var heldCases = heldOrders.SelectMany(e => e.Cases).Where(e => e.IsOnHoldResult).ToList();
                // The plural suffix is added only when more than one item is listed.
                var resultPlural = heldResults.Count() > 1 ? ResourceStrings.GetString2(8867) : "";
                var orderPlural = orders.Count() > 1 ? ResourceStrings.GetString2(8867) : "";
                var casePlural = heldCases.Count() > 1 ? ResourceStrings.GetString2(8867) : "";
                // The held cases' codes are joined into the text, and their ids are passed with
                // ShowSelectedCases and the parent form.
                var result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(209907) + resultPlural + ResourceStrings.GetString2(209944) + testNames + ResourceStrings.GetString2(396548) + orderPlural + ResourceStrings.GetString2(209944) + accessionNumbers + ResourceStrings.GetString2(396675) + casePlural + ResourceStrings.GetString2(396465) + casePlural + ResourceStrings.GetString2(13297) + heldCases.Select(e => e.Code).Aggregate((a, b) => a + ", " + b), this.ShowSelectedCases, heldCases.Select(e => e.Id), ResourceStrings.GetString2(396486) + casePlural, ReviewStage.Deleted, ResourceStrings.GetString2(396505), this.ParentForm);
            }
            return releasedIds;
        }

        /// <summary>
        /// Every result of each matched order is released, with no hold check, and empty input
        /// returns early.
        /// </summary>
        async Task ReleaseOrdersAsync(IReadOnlyCollection<int> orderIds)
        {
            if (!orderIds.Any()) return;

            var orders = this.OrderDataSource.Where(e => orderIds.Contains(e.Id)).ToList();
            await this.ReleaseDataSource(orders.SelectMany(e => e.Results).Select(e => e.Id));
        }
    }
}
