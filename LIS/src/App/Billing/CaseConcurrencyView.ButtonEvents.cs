/*
 * Click handlers for the form's bar buttons, working on selected test results and orders. Each
 * handler takes ids from a grid selection or a picker dialog, shows a splash screen while an
 * awaited operation runs, then closes the splash and, in some cases, refreshes a grid. The filter
 * and order-release handlers stop early unless CanCloseForm returns true. Loading orders limits
 * how many new ids are added to the rows still free below GetMaxRowCount.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        protected virtual async void HandleFilterItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CanCloseForm())
                return;

            var lstTestResults = ErrorProvider.SelectedIds.ToList();
            if (!lstTestResults.Any())
                return;

            // The handler continues only if GetConfirmedResultIds yields at least one id, but the
            // full selection is still passed on below.
            if (!GetConfirmedResultIds(lstTestResults, false).ToList().Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396870), false, false, ParentFormState.Unlocked);

            // The finally block closes the splash even if SelectResultIdsAsync throws.
            try
            {
                await SelectResultIdsAsync(lstTestResults);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private async void BtnConfirmOrderRelease_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CanCloseForm())
                return;

            var lstOrders = OrderList.SelectedIds.ToList();
            // A selection of more than one id picks a different caption resource than a single or
            // empty selection.
            string caption = lstOrders.Count > 1
                ? ResourceStrings.GetString2(396826)
                : ResourceStrings.GetString2(6227);

            if (MessageDialogs.ShowMessage(
                () => LIS.Properties.Resources.ConfirmOrderReleaseMessage,
                ReviewStage.Rejected,
                MessageBoxButtons.YesNo,
                "",
                this,
                caption) != DialogResult.Yes)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396831), false, false, ParentFormState.Unlocked);

            // Awaiting the ContinueWith task waits for HasLoadedItems as well, so the splash
            // closes only after both finish.
            await FilterReleasableIdsAsync(lstOrders).ContinueWith(HasLoadedItems);

            SplashHelper.CloseSplash(true);
        }

        private async void BtnReleaseResults_ItemClick(object sender, ItemClickEventArgs e)
        {
            var lstTestResults = ErrorProvider.SelectedIds.ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396752), false, false, ParentFormState.Unlocked);

            await ReleaseDataSource(lstTestResults);

            // The grid is refreshed after release so its rows reflect the updated results.
            ErrorProvider.RefreshRows();
            SplashHelper.CloseSplash(true);
        }

        private async void BtnLoadOrders_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

            using (var orderData = CreateDefaultFilter())
            {
                // The splash is closed before the modal picker opens and shown again below for the
                // load.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(orderData, this);

                var selectedIds = orderData.SelectedOrderIds.ToArray();
                if (!selectedIds.Any())
                    return;

                var newIds = selectedIds.Where(AllOrdersMatchId).ToList();
                int maxRows = GetMaxRowCount();
                // Example: max 50 with 45 rows loaded gives freeRows 5; with 8 new ids the warning
                // shows and only the first 5 are taken.
                int freeRows = maxRows - OrderDataSource.Count();

                if (freeRows < newIds.Count)
                {
                    MessageDialogs.ShowMessage(
                        string.Format(LIS.Properties.Resources.ResultEntryAlertLoadOrderRestrictionFormat, maxRows),
                        ReviewStage.Draft,
                        MessageBoxButtons.OK,
                        "",
                        this);
                }

                // If freeRows is zero or negative, Take yields nothing, so no ids are loaded.
                var idsToLoad = newIds.Take(freeRows);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

                await LoadResultEntriesAsync(idsToLoad);

                OrderList.RefreshRows();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
