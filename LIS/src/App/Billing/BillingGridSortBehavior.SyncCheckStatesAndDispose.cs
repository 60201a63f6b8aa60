/*
 * Resets the four select-all checkboxes from indeterminate to unchecked, and on disposal releases
 * the form's components, rules panel and test service before the base form cleans up.
 */
using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {
        private void SyncCheckStates2()
        {
            // Indeterminate becomes Unchecked, while Checked and Unchecked are written back
            // unchanged, so each header ends in a two-state value.
            billTypeGrid.selectAllCheck.CheckState = billTypeGrid.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billTypeGrid.selectAllCheck.CheckState;
            payerGrid.selectAllCheck.CheckState = payerGrid.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : payerGrid.selectAllCheck.CheckState;
            clientList.selectAllCheck.CheckState = clientList.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : clientList.selectAllCheck.CheckState;
            groupCheck.selectAllCheck.CheckState = groupCheck.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : groupCheck.selectAllCheck.CheckState;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                this.components?.Dispose();
                this.panelBillingRules?.Dispose();
                (this.testService as IDisposable)?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
