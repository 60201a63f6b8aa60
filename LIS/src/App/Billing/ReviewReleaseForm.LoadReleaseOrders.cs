/*
 * Marks the results of the orders selected in the active grid as reviewed, showing a splash screen
 * while the review runs, then refreshes the grid rows and the result bar.
 */
using System;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.LIS.ExpressBasicForm;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
	{
        private async void LoadReleaseOrders()
        {
            var grid = this.GetSelectedGridEntity();
            if (grid == null)
                return;
            // The selected ids are captured as a list before the await, so the later filter uses
            // this same set.
            var listObj = grid.SelectedEntityIds.ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396752), false, false, ParentFormState.Unlocked);
            await this.ReviewResultsAsync(listObj);
            // This relies on ReviewResultsAsync having filled reviewOrders.
            var data = this.reviewOrders.SelectMany(x => x.Results).Where(x => listObj.Contains(x.OrderId)).ToList();
            this.InvokeOnUiThread3(() =>
            {
                foreach (var result in data)
                    result.Reviewed = true;
            });
            // Rows are redrawn after the flags change so the reviewed state shows.
            grid.RefreshRows();
            this.UpdateResultBarItems(grid, data);
            SplashHelper.CloseSplash(true);
        }
    }
}
