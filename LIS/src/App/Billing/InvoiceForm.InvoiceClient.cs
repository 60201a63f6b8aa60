/*
 * Invoices client patients and reports what they still need for clearing, using the rows of the
 * invoice grid and the charge grid. Both handlers show a splash while working. Both create an
 * InvoicePatientService, run its call on a background task and dispose the service when the block
 * ends. Invoicing sends the invoice rows and some of the charges to the service, then reloads the
 * invoices and filters the grid to them. The report handler checks the invoice rows for missing
 * information and shows either a message or a report.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        #region Handlers 
        #region InvoiceClient
        private async Task InvoiceClientAsync()
        {

           // Only a Yes answer goes on; any other result changes nothing and shows no splash.
           if (MessageDialogs.ShowMessage(LIS.Properties.Resources.InvoiceClientConfirm, ReviewStage.Rejected,
                              MessageBoxButtons.YesNo, "", this, Array.Empty<object>()) == System.Windows.Forms.DialogResult.Yes)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(267362), false, false, ParentFormState.Unlocked);
                List<InvoiceClientPatientDTO> _clientPatientInvoice = invoiceSource.GetRows().ToList();
                // Charges without a bank account type are not sent for invoicing.
                List<ChargeClientPatientDTO> _clientCharges = chargeSource.GetRows().Where(x => x.BankAccountTypeId.HasValue).ToList();
                using (var _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
                {
                    // Running the call on a thread-pool thread keeps the UI responsive while it
                    // works.
                    await Task.Run(() => _service.CreatePatientInvoices(_clientPatientInvoice, _clientCharges));
                }
                chargeGrid.UnSelectAllRow();
                // The ids are read from the row objects that were passed to the service, after the
                // call has finished.
                List<int> _invoiceIds = _clientPatientInvoice.Select(x => x.InvoiceId).ToList();
                await LoadInvoicesByChargesAsync(_invoiceIds);
                // Narrows the invoice grid to the rows whose ids are in that list.
                invoiceSource.FilterRows(x => _invoiceIds.Contains(x.InvoiceId));
                ApplyInvoiceFilter();
                SplashHelper.CloseSplash(true);

                MessageDialogs.ShowMessage(LIS.Properties.Resources.InvoiceClientSuccess, ReviewStage.Draft, MessageBoxButtons.OK, "", this, Array.Empty<object>());
            }
        }
        #endregion

        #region Report
        private async void OnClearingInvoiceReport(object sender, EventArgs e)
        {
            List<InvoiceClientPatientDTO> _clientPatientInvoices = invoiceSource.GetRows().ToList();

            // With no invoice rows, nothing is checked and no splash appears.
            if (!_clientPatientInvoices.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                List<RequiredResultDTO> doAsync = await Task.Run(() => _service.CheckMissingInfo(_clientPatientInvoices));

                // An empty result means there is nothing to report, so the splash is closed before
                // the message.
                if (!doAsync.Any())
                {
                    SplashHelper.CloseSplash(true);

                    MessageDialogs.ShowMessage(LIS.Properties.Resources.RejectionReportEmpty, ReviewStage.Draft, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                    return;
                }

                ScannerForm _report = ReportFactory.Instance.CreateReport(doAsync, ReportTypeEnum.RequiredForClearing, ReportFormat.Portrait, null, null, null);
                SplashHelper.CloseSplash(true);
                // The report is modeless, so this handler returns without waiting for it to close.
                WinFormsHelpers.ShowModeless(_report, this.ParentForm, true, true);
            }
        }
        #endregion
        #endregion
    }
}
