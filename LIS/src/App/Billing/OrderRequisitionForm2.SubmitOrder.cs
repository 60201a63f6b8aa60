using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2
    {
        /// <summary>
        /// Submits the order just saved: the form is marked updated for its opener and, when
        /// asked, the stored tests are read back into the test tree (LoadTestsAsync). True when
        /// the order has an id.
        /// </summary>
        private async Task<bool> SubmitOrderAsync(bool reloadTests)
        {
            if (!orderId.HasValue)
            {
                return false;
            }

            this.Updated = true;
            if (reloadTests)
            {
                await LoadTestsAsync(orderId.Value);
            }
            return true;
        }

        /// <summary>
        /// Re-filters the requisition list by the tests in the tree, as LoadTests does; with
        /// reload the test data is read again first.
        /// </summary>
        private async Task ApplyFiltersAsync(bool reload)
        {
            if (reload)
            {
                await RefreshDataAsync();
            }
            BindRequisitions();
            List<int> testIds = orderModel.GetTests()?.Select(DelegateCache.Instance.GetTreeTestIdValue).ToList() ?? new List<int>();
            if (testIds.Any())
            {
                FilterRequisitionsByIds(testIds);
            }
        }

        /// <summary>
        /// Clears the chosen tests from the tree and shows the requisition list unfiltered.
        /// </summary>
        private Task ClearSelectionAsync()
        {
            orderModel.ReplaceTests(Enumerable.Empty<TreeTestInfo>());
            BindRequisitions();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Finishes the order: saves it and, once saved, opens the charge confirmation modally.
        /// Closes the splash the caller showed.
        /// </summary>
        private async Task FinalizeAsync()
        {
            bool saved = await SaveAsync();
            SplashHelper.CloseSplash(true);
            if (saved)
            {
                this.Updated = true;
                await ShowChargeOrderDialogAsync(true);
            }
        }

        /// <summary>
        /// Saves the order with its selected tests so their pending AOE questions can be
        /// answered: after the save the AOE answers open; when confirmed the charges are shown too.
        /// </summary>
        private async Task SaveSelectionAsync(bool confirmed)
        {
            if (!await SaveAsync())
            {
                return;
            }
            await ShowAoeAnswersAsync();
            if (confirmed)
            {
                await ShowChargeOrderDialogAsync(false);
            }
        }
    }
}
