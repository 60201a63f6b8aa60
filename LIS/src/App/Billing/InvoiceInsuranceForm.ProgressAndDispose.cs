/*
 * Shows loading progress, summarizes canceled-test order keys, prompts before closing, and
 * releases the form's resources. BeginLoad sizes the progress display to the invoice count, then
 * queues the charge load and runs OnLoadCompleted on the UI synchronization context once it
 * finishes. Dispose detaches both grid handlers before disposing owned objects and then the base
 * form.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
  internal partial class InvoiceInsuranceForm : ScannerForm
  {
    private void BeginLoad(
      ICollection<int> invoices)
    {
      this.ShowProgress(invoices.Count);
      // Must be called on the UI thread, because FromCurrentSynchronizationContext needs a current
      // context to capture.
      this.loadTask = this.QueueChargeLoad(invoices, true).ContinueWith(new Action<Task>(this.OnLoadCompleted), TaskScheduler.FromCurrentSynchronizationContext());
    }

    private void ShowProgress(int recordCount)
    {
      this.loadingLabel.Visible = true;
      // Small loads show only the label: 50 invoices leave the bar untouched, while 250 show a bar
      // with Maximum 250.
      if (recordCount < 100)
        return;
      this.progressBar.SuspendLayout();
      this.progressBar.Visible = true;
      this.progressBar.Position = 0;
      this.progressBar.Properties.Step = 100;
      this.progressBar.Properties.PercentView = true;
      this.progressBar.Properties.Maximum = recordCount;
      this.progressBar.Properties.Minimum = 0;
      this.progressBar.ResumeLayout();
      this.chargeInsurances.IsEditing = true;
    }

    private string BuildInsuranceSummary(
      List<InvoiceInsuranceDTO> invoiceInsurance)
    {
      // Joins every canceled test's keys with commas, so "A" and "B" become "A,B". The seedless
      // Aggregate throws when there are no canceled tests.
      return invoiceInsurance.SelectMany<InvoiceInsuranceDTO, OrderCanceledTestDTO>(x => x.CanceledTests).Select<OrderCanceledTestDTO, string>(x => x.InvoiceOrderKeys).Aggregate<string>((a, b) => a + "," + b);
    }

    private void PromptAndClose()
    {
      // With no selected ids the method does nothing. Setting DialogResult to OK happens only when
      // AutoCalculate is set.
      if (this.SelectedIds.Any<int>())
      {
        MessageDialogs.ShowMessage(ResourceStrings.GetString2(340334), ReviewStage.Draft, MessageBoxButtons.OK, "", this);
        if (this.AutoCalculate)
          this.DialogResult = DialogResult.OK;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        IContainer components = this.components;
        if (components != null)
          components.Dispose();
        this.busyIndicator?.Dispose();
        this.formState?.Dispose();
        this.SelectedIds?.Clear();
        // The -= removes the handler because a delegate built from the same target and method
        // compares equal.
        this.chargeGrid.ValueChanged -= new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity.ValueChangedHandler(this.OnMissingTypeChanged);
        this.invoiceGrid.ValueChanged -= new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity.ValueChangedHandler(this.OnMissingTypeChanged);
        this.invoiceInsurances?.Dispose();
        this.chargeInsurances?.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
