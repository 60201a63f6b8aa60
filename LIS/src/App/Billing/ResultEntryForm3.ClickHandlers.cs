/*
 * Handles the result entry form's clicks: reloading a selected order, showing test details for
 * selected results, reloading tests for selected results, and rebuilding results for selected
 * orders. Each handler reads the grid selection first and returns if nothing is selected. Two
 * handlers ask for confirmation when the selection has unsaved changes. Slow steps are awaited,
 * some behind a splash screen.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ResultEntryForm3 : ScannerForm
    {
        protected async void OnEditOrderClick(object sender, EventArgs e)
        {
            PatientOrder currentOrder = this.OrderData.GetSelectedRowObjects<PatientOrder>().FirstOrDefault();
            if (currentOrder == null) return;

            // The prompt appears only when the order has unsaved changes, and any answer other
            // than Yes skips the reload.
            if (currentOrder.HasChanges && MessageDialogs.ShowMessage(Resources.ResultFormAlertEditOrder, ReviewStage.Approved, MessageBoxButtons.YesNo, "", null, Array.Empty<object>()) != DialogResult.Yes) return;

            await this.LoadOrdersAsync(currentOrder.Id);
        }

        private async void SearchButton_Click(object sender, EventArgs e)
        {
            List<int> testIds = this.ResultData.GetSelectedRowObjects<EditableResult>().Select(r => r.TestId).ToList();
            if (!testIds.Any()) { return; }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(255323), false, false, ParentFormState.Unlocked);

            using (TestDetailsForm testDetailsForm = new TestDetailsForm())
            {
                // The splash screen covers only the dialog's construction and is closed before the
                // dialog is shown.
                SplashHelper.CloseSplash(true);

                // Several test IDs are passed as a list and a single one as a one-element array,
                // so selecting one result with test 7 filters on [7].
                if (testIds.Count() > 1)
                {
                    testDetailsForm.DialogHost.ApplyFilter(testIds.ToList());
                }
                else
                {
                    testDetailsForm.DialogHost.ApplyFilter(new[] { testIds.FirstOrDefault() });
                }

                WinFormsHelpers.ShowDialogTracked(testDetailsForm, this);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396961), false, false, ParentFormState.Unlocked);

                // After the dialog closes, results for the same test IDs are refreshed on a worker
                // thread under the form's cancellation token.
                await Task.Run(() => { this.TryRefreshResults(testIds); }, this.CancelSource.Token);

                SplashHelper.CloseSplash(true);
            }
        }

        protected virtual async void OnEditResultClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<EditableResult> selectedResults = this.ResultData.GetSelectedRowObjects<EditableResult>().ToList();
            if (!selectedResults.Any()) return;

            if (selectedResults.Any(r => r.HasChanges) && NotificationDialogs.ShowNotification(ItemStyle.Resizable, DialogResult.Yes, this, Array.Empty<object>()) != DialogResult.Yes) return;

            // Both grids stay suspended through the loop so that each removal and reload does not
            // redraw, and they are resumed in reverse order.
            this.OrderData.BeginUpdate();
            this.ResultData.BeginUpdate();

            // Results are handled per order, so selected results from orders 3, 3 and 5 form two
            // groups.
            foreach (IGrouping<int, EditableResult> group in selectedResults.GroupBy(r => r.OrderId))
            {
                PatientOrder order = this.OrderDataSource.SingleOrDefault(o => o.Id == group.Key);
                if (order == null) continue;

                order.Results.RemoveAll(r => group.Contains(r));
                // An order left with no results gets them rebuilt before its tests are reloaded.
                if (!order.Results.Any())
                {
                    this.TryBuildResults(new int[] { order.Id });
                }

                await this.LoadTestsAsync(group.ToList());

                this.TryRefreshResults(group.Select(r => r.Id));
            }

            this.ResultData.EndUpdate();
            this.OrderData.EndUpdate();
        }

        protected async void OnMinusResultClick(object sender, EventArgs e)
        {
            List<PatientOrder> orders = this.OrderData.GetSelectedRowObjects<PatientOrder>().ToList();
            if (!orders.Any()) return;

            // Order data is loaded before results are rebuilt for the same order IDs.
            await this.LoadOrderDataAsync(orders);

            this.TryBuildResults(orders.Select(o => o.Id));
        }
    }
}
