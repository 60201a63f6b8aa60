/*
 * Lets the user pick orders in a search dialog and loads their results into this form, up to a
 * cap. A splash covers building the dialog and is closed before it opens, then shown again during
 * the async load and refresh.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace App.Billing {
	internal partial class ResultEntryForm3 : ScannerForm {
		private async void LoadOrder() {
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
			using (OrderEntryForm2 searchForm = CreateDefaultSearchCriteria()) {
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(searchForm, this);
				int[] selectedOrderIds = searchForm.SelectedOrderIds.ToArray();
				// Nothing selected: return without loading; the using block still disposes the
				// dialog.
				if (!selectedOrderIds.Any()) {
					return;
				}
				var ordersToLoad = selectedOrderIds.Where(AllOrdersMatchId).ToList();
				int maxOrdersToLoad = GetPollIntervalMs();
				int remainingOrdersToLoad = maxOrdersToLoad - OrderDataSource.Count();
				// Cap 10 with 7 loaded leaves 3; selecting 5 shows the message and loads only the
				// first 3.
				if (remainingOrdersToLoad < ordersToLoad.Count) {
					MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ResultEntryAlertLoadOrderRestrictionFormat, maxOrdersToLoad), ReviewStage.Draft, MessageBoxButtons.OK, "", this);
				}
				var idOrdersToLoad = ordersToLoad.Take(remainingOrdersToLoad);
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
				await LoadResultsAsync(idOrdersToLoad, searchForm.SelectedIds, searchForm.FallbackIds);
				OrderData.Refresh();
				SplashHelper.CloseSplash(true);
			}
		}
	}
}
