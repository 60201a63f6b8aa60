using System;
using DevExpress.XtraBars;

namespace App.Billing
{
    internal partial class PatientForm
    {
        // Toolbar and control handlers of the patient screen; each runs the screen's own action
        // for that button (new order, new standing order, new requisition, billing information,
        // client change, invoice address).

        private void OnUnitsMenuClickAsync(object sender, ItemClickEventArgs e)
        {
            ProcessIdAsync();
        }

        private void OnPhysiciansMenuClickAsync(object sender, ItemClickEventArgs e)
        {
            LoadAndShowDialogAsync();
        }

        private void OnPrintMenuClickAsync(object sender, ItemClickEventArgs e)
        {
            ProcessIdWithOrderAsync();
        }

        private async void OnFormLoadAsync(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            await ShowBillingInfoAsync(SelectedId.Value);
        }

        private void OnClientChangedAsync(object sender, EventArgs e)
        {
            ApplyPatientSelection();
        }

        private void OnSaveAsync(object sender, EventArgs e)
        {
            SaveWithSplash();
        }
    }
}
