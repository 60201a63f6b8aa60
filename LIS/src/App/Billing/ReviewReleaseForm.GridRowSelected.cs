/*
 * Handles row selection in the review/release grid. Each selection takes a new request version,
 * loads the selected positive order ids with priority behind a splash screen, and then updates the
 * toolbar and result grids only if no newer selection arrived meanwhile. Nested helper classes
 * hold filter data for release checks and the results to send back from review. Other methods open
 * an order in the editor and reload it, and cancel review for a set of orders on a background
 * thread.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Raised once per selection event; a handler that resumes after its await compares its
        /// captured value with this field and quits if they differ.
        /// </summary>
        private int selectionRequestVersion;

        private sealed partial class MicrobiologyIdFilter
        {
            /// <summary>
            /// Must be assigned before IsReleasable runs, since Contains is called on it.
            /// </summary>
            public List<int> Ids;

            /// <summary>
            /// An order passes only when its id is in Ids and every microbiology result and every
            /// result passes its cached check; an empty result list counts as released.
            /// </summary>
            internal bool IsReleasable(ReviewReleaseOrderDTO order)
            {
                if (!Ids.Contains(order.Id))
                {
                    return false;
                }

                var microbiologyReleased = !order.MicrobiologyResults.Any()
                    || order.MicrobiologyResults.All(DelegateCache.Instance.IsMicroReleasedCheck);
                if (!microbiologyReleased)
                {
                    return false;
                }

                return !order.Results.Any() || order.Results.All(DelegateCache.Instance.IsResultReleasedCheck);
            }
        }

        /// <summary>
        /// Carries the orders whose results are sent back from reviewed, and the results found for
        /// them, into the background cancel.
        /// </summary>
        private sealed class OrderCancelReviewScope
        {
            /// <summary>
            /// Contains is called on this sequence once for each candidate result.
            /// </summary>
            public IEnumerable<int> OrderIds;
            public List<OrderResultDTO> Orders;
            public ResultServices ResultServices;

            internal bool IsOrderIdInCancelSet(OrderResultDTO result)
            {
                return OrderIds.Contains(result.OrderId);
            }

            /// <summary>
            /// Passes the ids of the collected results, not the order ids, to CancelReview.
            /// </summary>
            internal void CancelReviewOrders()
            {
                ResultServices.CancelReview(Orders.Select(result => result.Id).ToList());
            }
        }

        /// <summary>
        /// Holds the order ids of the results to release; an order passes when its id is among
        /// them and all its results pass their release checks, as MicrobiologyIdFilter does for
        /// microbiology results.
        /// </summary>
        private sealed class ReleaseEligibility
        {
            /// <summary>
            /// Must be assigned before CanReleaseOrder runs.
            /// </summary>
            public List<int> ReviewIds;

            internal bool CanReleaseOrder(ReviewReleaseOrderDTO order)
            {
                if (!ReviewIds.Contains(order.Id))
                {
                    return false;
                }

                var microbiologyReleased = !order.MicrobiologyResults.Any()
                    || order.MicrobiologyResults.All(DelegateCache.Instance.IsMicroReleasedCheck);
                if (!microbiologyReleased)
                {
                    return false;
                }

                return !order.Results.Any() || order.Results.All(DelegateCache.Instance.IsResultReleasedCheck);
            }
        }

        #region Event

        private async void gridEntity_rowSelected(object sender, RowselectedEventArgs args)
        {
            var rowSelectedCount = args.RowCount;
            // Captured before any await, so it identifies this selection when the handler resumes.
            var version = ++selectionRequestVersion;
            var isOneSelect = rowSelectedCount == 1;
            // True for one row as well, so a single selection also fills the result grids.
            var isMutiSelect = rowSelectedCount > 0;

            var selectedItems = args.ListDto.Cast<ReviewReleaseOrderDTO>().ToList();
            // Keeps only positive ids, highest first; for ids 3, 0 and 7 this gives 7 then 3.
            var OrderIds = selectedItems.Where(e => e.Id > 0).Select(e => e.Id).OrderByDescending(id => id).ToList();

            // With no positive ids, nothing is loaded and no version check is needed before
            // updating the UI.
            if (OrderIds.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394171), false, false, ParentFormState.Unlocked);
                try
                {
                    await loadManager.AddToLoadWithPriority(OrderIds, cancellation.Token);
                }
                finally
                {
                    // Runs in finally, so the splash closes even when loading throws or is
                    // cancelled.
                    SplashHelper.CloseSplash(true);
                }
                // A newer selection started while loading; returning leaves the toolbar and grids
                // to that newer handler.
                if (version != selectionRequestVersion)
                {
                    return;
                }
            }

            ApplyToolbarState(isMutiSelect, isOneSelect);
            if (isMutiSelect)
            {
                PopulateResultGrids(selectedItems);
            }
            else
            {
                HideResultPages();
            }
        }

        #endregion Event

        #region [Function]

        private async Task OpenOrderEditorAsync(int orderId)
        {
            // The splash covers the editor's construction and is closed before the editor is
            // shown, then shown again while the edited order reloads.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var editForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await editForm.ShowOrder(this, OrderEditSource.Default, orderId, true);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                await ReloadReviewReleaseOrdersAsync(new[] { orderId });
                // Clears the grid selection after the reload.
                orderEditEntity.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }

        private async Task CancelReviewAsync(IEnumerable<int> orderIds)
        {
            var scope = new OrderCancelReviewScope();
            scope.OrderIds = orderIds;
            scope.Orders = reviewOrders
                .SelectMany(DelegateCache.Instance.GetResultsForRerun)
                .Where(scope.IsOrderIdInCancelSet)
                .ToList();

            // Returns before any service is created when no result belongs to the given orders.
            if (!scope.Orders.Any())
            {
                return;
            }

            // The background call is awaited inside the using block, so the service is disposed
            // only after CancelReview finishes.
            using (scope.ResultServices = providerService.Create<ResultServices>())
            {
                await Task.Run(new Action(scope.CancelReviewOrders));
            }
        }

        #endregion [Function]
    }
}
