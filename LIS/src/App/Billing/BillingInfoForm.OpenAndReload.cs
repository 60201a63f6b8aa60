/*
 * Opens a billing info form for one record: the workflow for that record is built on a background
 * thread, its billing status is updated, and then the form is set up. RefreshAsync has to run
 * before ReloadAsync, because ReloadAsync uses the workflow that RefreshAsync stores in
 * billingData.
 */
using MIVITIX.Core.Shared.Enums;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillingInfoForm : GridForm
    {
        internal static async Task<BillingInfoForm> OpenAsync(int recordId)
        {
            BillingInfoForm form = new BillingInfoForm();
            await form.RefreshAsync(recordId);
            // Calls the workflow that RefreshAsync has just stored.
            await form.ReloadAsync(recordId);
            form.SetupForm();
            return form;
        }

        internal async Task RefreshAsync(int recordId)
        {
            billingInfoId = recordId;
            // Builds the workflow on a thread-pool thread so the awaiting thread stays free.
            BillingWorkflow workflow = await Task.Run(() => new BillingWorkflow(recordId));
            billingData = workflow;
        }

        private async void OpenBillingOrders()
        {
            var payerIds = await Task.Run(() => GetPayerIds());
            var billingOrdersForm = await BillingOrdersForm.ProcessOrdersAsync(payerIds, BillingStatus.Open_SentToBilling, false);

            // Disposes the orders form once its dialog closes.
            using (billingOrdersForm)
            {
                WinFormsHelpers.ShowDialogTracked(billingOrdersForm, this);
            }
        }

        internal async Task ReloadAsync(int recordId)
        {
            await Task.Run(() => billingData.UpdateBillingStatus(recordId));
        }
    }
}
