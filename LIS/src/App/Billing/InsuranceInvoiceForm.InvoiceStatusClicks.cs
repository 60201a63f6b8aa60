/*
 * Handles three invoice-form actions, each of which shows a locked splash screen while it works
 * and closes it at the end. Applying a charge status puts two services in a ChargeStatusContext,
 * sets the status on a worker thread, and bulk-updates and sends the invoices whose charges are
 * all settled. Confirming stops the form's background work while a dialog is open, then restarts
 * it and, if the dialog reports an update, saves and refreshes. Recalculating sends the current
 * invoice ids again.
 */
namespace App.Billing
{
    using global::MIVITIX.LIS.Environment;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal partial class InsuranceInvoiceForm
    {
        private async void ApplyChargeStatusItemClick(object sender, EventArgs e)
        {
            global::App.Billing.SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, global::DevExpress.XtraSplashScreen.ParentFormState.Locked);
            var context = new ChargeStatusContext();
            // Both services live on the context so its worker-thread methods can use them, and the
            // using blocks dispose them only after every await in the block has finished.
            using (context.ChargeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService>())
            using (context.BillingOrderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService>())
            {
                // These distinct keys are read from the charge rows before the status change and
                // are later passed to SaveSelectionAsync.
                var insuranceIds = this.chargeInsuranceRules.GetRows().Select<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int>(DelegateCache.Instance.GetChargeOrderNumber).Distinct().ToList();

                context.ChargeIds = this.chargeInsuranceRules.GetRowIds().ToList();

                // Task.Run keeps the service call off the UI thread, and the await resumes on it
                // before the grids are touched.
                await global::System.Threading.Tasks.Task.Run(context.SetChargeStatus);

                await this.SaveSelectionAsync(insuranceIds);

                // Only visible invoice rows that pass HasAllSettledCharges count, so a row with
                // any charge left out is not updated or sent.
                var billingIds = this.invoiceInsurances.GetVisibleRows().Where<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO>(DelegateCache.Instance.HasAllSettledCharges).Select<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int>(DelegateCache.Instance.GetInvoiceKey).ToList();

                context.BillingIds = billingIds;

                // With no qualifying invoices, the update, send and filter steps are skipped, but
                // charges are still reloaded and the splash is still closed.
                if (billingIds.Any())
                {
                    await global::System.Threading.Tasks.Task.Run(context.BulkUpdateBilling);

                    await this.SendInvoicesAsync(context.BillingIds);

                    // ContainsBillingId checks against the same list that was just updated and
                    // sent, so the grid filter matches those invoices.
                    this.invoiceInsurances.FilterRows(context.ContainsBillingId);
                    this.invoiceGrid.UnSelectAllRow();
                    this.chargeGrid.Clear();

                    this.ScheduleFormAction();
                }

                this.QueueChargeLoad();
                global::App.Billing.SplashHelper.CloseSplash(true);
            }
        }

        private async void ConfirmInvoiceUpdateItemClick(object sender, EventArgs e)
        {
            // This row snapshot is taken before the dialog opens, so the rows saved afterwards are
            // the ones the dialog was given.
            var selectedInvoices = this.invoiceInsurances.GetRows().ToList();
            global::App.Billing.SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, global::DevExpress.XtraSplashScreen.ParentFormState.Locked);

            // The background work is cancelled while the modal dialog runs.
            this.cancellation.Cancel();

            using var dialog = new global::App.Billing.InvoiceInsuranceForm2(selectedInvoices);
            // The splash is closed before the dialog is shown because the splash locks the parent
            // form.
            global::App.Billing.SplashHelper.CloseSplash(true);

            var dialogResult =
                global::App.Billing.WinFormsHelpers.ShowDialogTracked(dialog, this);

            // A cancelled token source cannot be reused, so a new one is created and ExecuteAsync
            // is restarted without awaiting it, whatever the dialog result.
            this.cancellation = new CancellationTokenSource();
            this.ExecuteAsync(this.cancellation.Token);
            if (dialog.Updated)
            {
                global::App.Billing.SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, global::DevExpress.XtraSplashScreen.ParentFormState.Locked);

                await this.SaveSelectionAsync(selectedInvoices
                    .Select<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int>(DelegateCache.Instance.GetInvoiceRecordKey));

                await global::System.Threading.Tasks.Task.Run(this.RefreshAll);

                global::App.Billing.SplashHelper.CloseSplash(true);
            }
        }

        private async void RecalculateInsuranceItemClick(object sender, EventArgs e)
        {
            var filter = new IdSetFilter();
            global::App.Billing.SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, global::DevExpress.XtraSplashScreen.ParentFormState.Locked);
            // The ids are captured once, so the same array drives both the row filter and the
            // send.
            filter.Ids = this.invoiceInsurances.GetRowIds().ToArray();
            this.invoiceInsurances.FilterRows(filter.IsInIds);
            this.QueueChargeLoad();
            this.ScheduleFormAction();
            await this.SendInvoicesAsync(filter.Ids);
            global::App.Billing.SplashHelper.CloseSplash(true);
        }
    }
}
