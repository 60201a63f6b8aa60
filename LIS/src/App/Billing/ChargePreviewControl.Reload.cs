/*
 * Reloads the charge preview grid behind a locked splash form over the parent form. Both methods
 * run their reload step on a thread-pool thread, then refresh the grid rows, clear the selection
 * and close the splash once it finishes. The toggle path first sets grid editability from HasOrder
 * and the billing status, and sets isReady last.
 */
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ChargePreviewControl : LIS.Express.Controls.ExpressControlBase
    {
        private async Task BillingStatusToggleAsync()
        {
            if (initInfo == null)
            {
                return;
            }
            chargeGrid.SetBarItemEnabled(HasOrder, new string[1] { ResourceStrings.GetString2(162518) });
            chargeGrid.Editable = HasOrder;
            // The handler is detached while Checked is set from the loaded status, so this
            // assignment does not trigger OnChargesRefreshed.
            billingStatusCheckEdit.CheckedChanged -= OnChargesRefreshed;
            billingStatusCheckEdit.Checked = initInfo.BillingSystemStatus == BillingSystemStatus.NotApplyBilling;
            billingStatusCheckEdit.CheckedChanged += OnChargesRefreshed;
            // These two lines override the Editable value set from HasOrder above: a checked box
            // makes the grid read-only whatever HasOrder was.
            chargeGrid.ReadOnly = billingStatusCheckEdit.Checked;
            chargeGrid.Editable = !billingStatusCheckEdit.Checked;
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402856), false, true, ParentFormState.Locked);
            await Task.Run(() => ReloadOnChangeB());
            chargeGrid.RefreshRows();
            chargeGrid.UnSelectAllRow();
            SplashHelper.CloseSplash(true);
            isReady = true;
        }

        private async void Reload()
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402856), false, false, ParentFormState.Locked);
            await Task.Run(() => ReloadOnChangeA());
            chargeGrid.RefreshRows();
            chargeGrid.UnSelectAllRow();
            UpdateButtonStates(chargeGrid, new RowselectedEventArgs(null, 0, null));
            SplashHelper.CloseSplash(true);
        }
    }
}
