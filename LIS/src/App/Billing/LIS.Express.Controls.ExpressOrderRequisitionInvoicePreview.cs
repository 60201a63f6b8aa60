/*
 * Toggles the charge preview between read-only and editable when the billing checkbox changes,
 * then reloads data on a background thread behind a splash that locks the parent form.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;

namespace App.Billing
{
    internal partial class ChargePreviewControl : ExpressControlBase
    {
        private async void ckDontIncludeThisOrderInBilling_CheckedChanged(object sender, EventArgs e)
        {
            actionBar.SetBarItemVisibility(billingStatusCheckEdit.Checked ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always, new[] { ResourceStrings.GetString2(379555), ResourceStrings.GetString2(379592) });

            chargeGrid.ReadOnly = billingStatusCheckEdit.Checked;
            // Editing needs an order id on initInfo and the box unchecked, so a null initInfo
            // keeps the grid uneditable.
            chargeGrid.Editable = initInfo != null && initInfo.OrderId.HasValue && !billingStatusCheckEdit.Checked;

            var formParent = this.ParentForm;

            SplashHelper.ShowSplashForm(formParent, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402856), false, false, ParentFormState.Locked);

            // Runs off the UI thread, and the splash stays up until the reload finishes.
            await Task.Run(ReloadOnChangeC);

            SplashHelper.CloseSplash(true);
            chargeGrid.RefreshRows();
        }

        private async Task LoadModifiersAsync()
        {
            await Task.Run(LoadModifiers);
        }
    }
}
