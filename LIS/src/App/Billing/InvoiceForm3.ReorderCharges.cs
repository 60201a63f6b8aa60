/*
 * Reorders charges for the invoice rows visible in the grid, starts an asynchronous reload for
 * filtered invoices with progress shown, alerts the user to concurrent order codes, and releases
 * the form's resources. CheckConcurrency passes invoices through FilterActiveInvoices, turns them
 * into token ids and hands these to StartReorderProgress. StartReorderProgress shows progress and
 * stores the reload in the shared loadTask field, with its continuation on the UI context.
 * ConfirmOrderChanges and the alert move their UI work onto the UI thread through
 * InvokeOnUiThread3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using LIS.Properties;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        /// <summary>
        /// The finished task is ignored, and the reorder runs at once on the continuing thread.
        /// </summary>
        private void OnReorderRequested(Task task)
        {
            ReorderCharges();
        }

        private void ReorderCharges()
        {
            // The service is disposed when the using block ends, so the reorder must finish inside
            // it.
            using (InvoicePatientService invoicePatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                // Both queries are lazy and run only when ReorderCharges enumerates them, while
                // the service is still alive. Only visible rows that pass HasCharges add charges.
                var invoices = invoiceGrid.GetVisibleRows().Where(DelegateCache.Instance.HasCharges);
                var charges = invoices.SelectMany(DelegateCache.Instance.GetChargeItems);

                invoicePatientService.ReorderCharges(charges);
            }
        }

        private void ShowOrderConcurrenceAlert(Dictionary<int, string> orderCodes)
        {
            // The count is of order ids, while the listed codes are deduplicated. For example,
            // {5:"A", 7:"A", 9:"B"} gives a count of 3 and two lines, A and B.
            var orderIds = orderCodes.Keys.Distinct();
            var uniqueCodeIds = orderCodes.Select(x => x.Value).Distinct().ToList();
            var testCodes = string.Join(Environment.NewLine, uniqueCodeIds);
            var message = $"{string.Format(LIS.Properties.Resources.OrderConcurrenceAlert, orderIds.Count())}{Environment.NewLine}{testCodes}";

            // The box is shown on the UI thread with this form as owner, so the method can be
            // called from a background thread.
            InvokeOnUiThread3(() =>
            {
               MessageBox.Show(this, message, Resources.OrderConcurrenceAlertCaption);
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                billingState?.Dispose();
                SelectedPatientIds?.Clear();
                changeNotifier?.Dispose();
                // Detaching the handlers drops the references these controls hold to this form.
                chargeEditEntity.ValueChanged -= OnMissingTypeChanged;
                chargeEditGrid.ValueChanged -= OnMissingTypeChanged;
                this.Closing -= OnFormClosing;
                invoiceGrid?.Dispose();
                chargeGrid?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void ConfirmOrderChanges(IEnumerable<int> ids, IList<InvoiceClientPatientDTO> invoices, bool notifyUser = false)
        {
            // The job status is set on the calling thread, before the selection is queued to the
            // UI thread.
            if (notifyUser)
            {
                SetOrderJobStatus(invoices);
            }

            InvokeOnUiThread3(() => ApplySelection(ids, invoices));
        }

        private void CheckConcurrency(List<InvoiceClientPatientDTO> invoices)
        {
            if (!invoices.Any())
            {
                return;
            }

            // The tokens become the ids passed on as patient ids.
            var ids = FilterActiveInvoices(invoices)
                .Select(DelegateCache.Instance.GetInvoiceToken)
                .ToList();

            if (!ids.Any())
            {
                return;
            }

            StartReorderProgress(ids);
        }

        private List<InvoiceClientPatientDTO> FilterActiveInvoices(List<InvoiceClientPatientDTO> invoices)
        {
            if (!invoices.Any())
            {
                return invoices;
            }

            return invoices.Where(DelegateCache.Instance.AlwaysTrue).ToList();
        }

        private void StartReorderProgress(ICollection<int> patientIds)
        {
            ShowProgress(patientIds.Count);

            // The continuation uses the context captured here, so this must be called from the UI
            // thread.
            loadTask = RunLoadAsync(patientIds, true)
                .ContinueWith(OnLoadTaskContinued, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #region UI Recaulations

        private void ShowProgress(int max)
        {
            this.progressLabel.Visible = true;

            // With fewer than 100 ids only the label shows; 250 ids shows the bar with Maximum
            // 250.
            if (max < 100)
            {
                return;
            }

            progressBar.SuspendLayout();
            progressBar.Visible = true;
            progressBar.Position = 0;
            progressBar.Properties.Step = 100;
            progressBar.Properties.PercentView = true;
            progressBar.Properties.Maximum = max;
            progressBar.Properties.Minimum = 0;
            progressBar.ResumeLayout();

            this.chargeGrid.IsEditing = true;
        }

        #endregion
    }
}
