/*
 * Marks rows as sent when printing, and loads the transactions when the form opens, each behind a
 * locked splash screen. Printing takes the grid's row ids, runs the sent-status update on a
 * background task, then applies a field rule with the NotSent name and re-filters.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class PerDiemTransactionsForm : ScannerForm
    {
        private async void OnPrintClicked(object sender, EventArgs e)
        {
            SentSendingStatusUpdate statusUpdate = new SentSendingStatusUpdate();
            statusUpdate.ClientIds = gridBinding.GetRowIds().ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(166764), false, false, ParentFormState.Locked);
            // The update runs off the UI thread while the splash keeps the form locked.
            await Task.Run(() => statusUpdate.UpdateSendingStatusSent());

            gridBinding.ApplyFieldRule(ResourceStrings.GetString2(407722), null, System.Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.NotSent));
            ApplyFilters(true);
            SplashHelper.CloseSplash(true);
        }

        private async void OnFormLoad(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
            await LoadSearchResultsAsync();

            // Filters are built only after the awaited load finishes, so they follow the loaded
            // results.
            BuildFilters();
            ApplyFilter();
            SplashHelper.CloseSplash(true);
        }
    }
}
