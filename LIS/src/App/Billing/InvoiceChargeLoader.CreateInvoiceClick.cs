/*
 * Two button workflows on this partial form hand invoice grid rows to an InvoiceClientService,
 * which is created and disposed per click, and keep the UI free by running the service call
 * through Task.Run. FinalizeAsync asks for confirmation, sends the invoice rows and the pending
 * charges to CreateInvoices, stores the returned ids in ChargeIds, narrows the invoice rows to
 * those processed, and resets the grids. The create-invoice click checks the rows with
 * CheckMissingInfo and shows any results as a modeless report. Each path closes its splash screen
 * before showing a dialog or report.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Properties;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        private async Task FinalizeAsync()
        {
            // Any answer other than Yes returns before the splash or the service is created.
            if (MessageDialogs.ShowMessage(Resources.FinalizeAmendments, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) != DialogResult.Yes)
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Creating invoices", false, false, ParentFormState.Unlocked);

            List<InvoiceClientPatientDTO> invoices = invoiceClientPatients.GetRows().ToList();
            // Every invoice row is sent, but only charge rows that pass IsChargePendingWithId.
            List<ChargeClientPatientDTO> charges = chargeFilters.GetRows().Where(IsChargePendingWithId).ToList();

            using (InvoiceClientService invoiceClientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current
                .Services.Get<IProviderService>().Create<InvoiceClientService>())
            {
                // After the await, execution resumes on the UI thread, so the grid code below can
                // touch controls.
                ChargeIds = await Task.Run<IList<int>>(() => invoiceClientService.CreateInvoices(invoices, charges));

                List<int> invoiceIds = invoices.Select(invoice => invoice.Id).ToList();

                await RunInBackgroundAsync(invoiceIds);

                // Keeps only rows whose Id appears in the list built from the invoices just sent.
                invoiceClientPatients.FilterRows(invoice => invoiceIds.Contains(invoice.Id));
            }

            NotifyRowSelected();
            RefreshInvoiceGrid();
            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();

            SplashHelper.CloseSplash(true);

            DialogResult diagResult = MessageDialogs.ShowMessage(Resources.AmendmentsFinalized, ReviewStage.Draft, MessageBoxButtons.OK, "", this);

            // Setting DialogResult closes the form when it was opened with ShowDialog.
            if (AutoRefreshEnabled)
                DialogResult = DialogResult.OK;
        }

        private async void btn_CreateInvoice_Click(object sender, EventArgs e)
        {
            List<InvoiceClientPatientDTO> selected = invoiceClientPatients.GetRows().ToList();
            // With no invoice rows, nothing is checked and no splash is shown.
            if (!selected.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, false, ParentFormState.Unlocked);

            using (InvoiceClientService invoiceClientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current
                .Services.Get<IProviderService>().Create<InvoiceClientService>())
            {
                List<RequiredResultDTO> requiredResults = await Task.Run(() => invoiceClientService.CheckMissingInfo(selected));

                // An empty result also needs the splash closed, because this branch returns early.
                if (!requiredResults.Any())
                {
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(LIS.Properties.Resources.RejectionReportEmpty, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                    return;
                }

                ScannerForm report = ReportFactory.Instance.CreateReport<RequiredResultDTO>(requiredResults, ReportTypeEnum.D_InvoiceClientAmendment, ReportFormat.SpROpenSetting, null, null, null);

                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowModeless(report, ParentForm, true, true);
            }
        }
    }
}
