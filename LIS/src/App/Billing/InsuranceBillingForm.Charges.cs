/*
 * Loads, reorders and tracks insurance charges for the billing form, and releases its resources on
 * disposal. Each service call creates its own invoice insurance service and disposes it when the
 * call returns. StartProgress sizes the progress display, then runs the background load and
 * handles its result on the UI thread. SplitIntoBatches queues order ids in groups of 100 and
 * closes the queue at once.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;

#endregion

namespace App.Billing
{
  internal partial class InsuranceBillingForm : ScannerForm
  {
    #region Private Methods

    private void ReorderCharges()
    {
      using (InvoiceInsuranceService serviceCharge = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>()) {

        // Invoices whose Charges is null are skipped, so flattening the visible rows does not
        // throw.
        IEnumerable<ChargeInsuranceDTO> charges = invoiceInsurances.GetVisibleRows()
          .Where(invoice => invoice.Charges != null)
          .SelectMany(invoice => invoice.Charges);

        serviceCharge.ReorderCharges(charges);
      }
    }

    private void SetInvoiceJobStatus(IList<InvoiceInsuranceDTO> invoices)
    {
      // Only invoices not already ClaimReady are changed.
      foreach (InvoiceInsuranceDTO invoice in invoices.Where(invoice => invoice.JobStatus != OrderRequisitionStatus.ClaimReady)) {
        invoice.JobStatus = OrderRequisitionStatus.ClaimReady;
      }
    }

    private void StartProgress(ICollection<int> ids)
    {
      UpdateProgressBar(ids.Count);
      // The continuation is scheduled on the calling thread's synchronization context, so this
      // must be called from the UI thread before OnLoadTaskContinued can touch controls.
      loadTask = RunInBackground(ids, true)
        .ContinueWith(OnLoadTaskContinued, TaskScheduler.FromCurrentSynchronizationContext());
    }

    private void UpdateProgressBar(int count)
    {
      statusLabel.Visible = true;
      // Under 100 ids only the status label is shown; for example, 250 ids show the bar with
      // Maximum 250 and Step 100, and put chargeInsurances into editing mode.
      if (count < 100) {
        return;
      }

      progressBar.SuspendLayout();
      progressBar.Visible = true;
      progressBar.Position = 0;
      progressBar.Properties.Step = 100;
      progressBar.Properties.PercentView = true;
      progressBar.Properties.Maximum = count;
      progressBar.Properties.Minimum = 0;
      progressBar.ResumeLayout();
      chargeInsurances.IsEditing = true;
    }

    private BlockingCollection<IEnumerable<int>> SplitIntoBatches(IEnumerable<int> orderIds)
    {
      BlockingCollection<IEnumerable<int>> batches = new BlockingCollection<IEnumerable<int>>();
      foreach (IEnumerable<int> batch in EnumerableHelper.Split(orderIds, 100).Select(ids => ids)) {
        batches.Add(batch);
      }
      // Completing adding lets consumers reach the end of the queue instead of waiting for more
      // batches.
      batches.CompleteAdding();
      return batches;
    }

    private IList<ChargeInsuranceDTO> GetChargesManual(IEnumerable<int> orderIds, bool manualMode = false)
    {
      using (InvoiceInsuranceService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>()) {
        return service.GetChargesManualMode(orderIds, manualMode);
      }
    }

    #endregion

    #region Protected Methods

    protected override void Dispose(bool disposing)
    {
      if (disposing) {
        components?.Dispose();
        diagnosisLookUpEditors?.Clear();
        modifiers?.Clear();
        cancellationSource?.Dispose();
        // Both grids share one handler, and each is detached before the grids and collections are
        // disposed.
        chargeGrid.ValueChanged -= MissingTypeChanged;
        chargeGrid2.ValueChanged -= MissingTypeChanged;
        invoiceInsurances?.Dispose();
        chargeInsurances?.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion
  }
}
