using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Forms.Orders.Enums;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        #region Methods

        // Adds the selected additional fees to the orders listed in the invoice grid
        private async void AddAdditionalFees(object sender, EventArgs e)
        {
            // Display the splash screen
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409320), false, true, ParentFormState.Unlocked);

            // Get a list of IDs of all orders in the invoice grid
            var orderIds = invoiceSource.GetRowIds().ToList();

            // Let the user choose the fees to add
            var dialog = new AdditionalFeeSelectionForm();
            // The splash is opened before this try, so if collecting the order IDs throws, nothing
            // here closes it; only the dialog is covered by the finally below.
            try
            {
                // Hide the splash screen while the dialog is open
                SplashHelper.CloseSplash(true);
                // On cancel, the splash already closed above stays closed and no fees are added.
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    // Update the splash screen message
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409373), false, true, ParentFormState.Unlocked);

                    // Get a list of the selected fee IDs
                    var feeIds = dialog.GetSelectedIds().ToList();

                    // Initialize the fee service and add the fees
                    using (var feeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
                    {
                        // The fee IDs and order IDs are captured before the service call runs on a
                        // worker thread, so the grid can change without affecting which orders
                        // receive fees.
                        await Task.Run(() => feeService.AddAdditionalFeeToOrder(orderIds, feeIds));
                        // Reloads using the same order IDs that received fees, so the grid shows
                        // the new charges even when the fee dialog was the last thing to change
                        // the selection.
                        await LoadInvoicesByChargesAsync(orderIds);

                        // Clear the grid
                        chargeGrid.UnSelectAllRow();
                        // Runs only after both awaits succeed; if adding or reloading throws, the
                        // selection and the second grid are left as they were and the splash stays
                        // open.
                        chargeGrid2.Clear();

                        // Hide the splash screen
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
            finally
            {
                dialog.Dispose();
            }
        }

        // Opens the order of the selected invoice patient for editing
        private async void EditSelectedOrder(object sender, EventArgs e)
        {
            // Get a list of selected patients in the invoice grid
            var selectedPatients = invoiceSource.GetRows();

            // Get the patient
            var invoice = selectedPatients.Single();

            // Display the splash screen
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);

            // Create the order editor
            var editor = new OrderRequisitionForm2();
            try
            {
                // Hide the splash screen
                SplashHelper.CloseSplash(true);

                // The editor is loaded with the invoice as its edit source; its DialogResult is
                // read only after this await, so the check below sees the user's final choice.
                await editor.ShowOrder(this, OrderEditSource.Invoice, invoice.Id, true);
                if (editor.DialogResult == DialogResult.OK)
                {
                    // A new invoice only marks the order as pending; an existing one is refreshed
                    if (formStatus == InvoiceFormStatus.Add)
                    {
                        // In insert mode the invoice is not saved yet, so the status is set on the
                        // in-memory row and the grid is redrawn instead of reloading from storage.
                        invoice.OrderJobStatus = OrderRequisitionStatus.Pending;
                        invoiceSource.RefreshView();
                    }
                    else
                    {
                        // Show the splash screen
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                        // Refresh the invoice and hide the splash screen
                        await ApplyInvoicesAsync();
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
            finally
            {
                editor.Dispose();
            }
        }

        // Checks the selected invoices for missing results before processing them
        private async void ProcessInvoices(object sender, EventArgs e)
        {
            // In update mode the invoices already exist, so processing only closes the form and
            // skips the missing-result check.
            if (formStatus == InvoiceFormStatus.Update)
            {
                Close();
                return;
            }

            // Get the list of selected patients
            var invoices = invoiceSource.GetRows();

            using (var patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                // Load the missing information in a separate thread
                var missingInfo = await Task.Run(() => patientService.CheckMissingInfo(invoices));

                // Any missing result stops processing here; the report is optional, but sync never
                // runs while gaps remain.
                if (missingInfo.Any())
                {
                    if (MessageDialogs.ShowMessage(Resources.InvoiceRejectionReport, null, ResourceStrings.GetString2(304792), null, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", ParentForm, SwitchState.Off) == DialogResult.Yes)
                    {
                        // Create the report and show it
                        var report = ReportFactory.Instance.CreateReport<RequiredResultDTO>(missingInfo, ReportTypeEnum.ReportAccountProcedure, ReportFormat.Pdf, null, null, null);
                        WinFormsHelpers.ShowModeless(report, ParentForm, true, true);
                    }
                    return;
                }

                // Reached only when no invoice lacks results, and still inside the using block so
                // the service lives until sync finishes.
                await InvoiceClientAsync();
            }
        }

        #endregion
    }
}
