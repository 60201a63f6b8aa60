/*
 * Click handlers that act on the rows in invoiceClientPatients: adding invoices, waiving charges,
 * and attaching diagnoses to orders or patients. Each handler shows a locked splash form, collects
 * IDs from the current rows, runs the service work off the UI thread through Task.Run or
 * RunInBackgroundAsync, then refreshes the grids and closes the splash. Services come from the
 * provider service and sit in using blocks that wrap the awaited call, so they are disposed only
 * after that work finishes. The diagnosis handlers close the splash before the picker dialog and
 * reopen it only if the user confirms.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        #region Action Event Handler

        private async void btnAddNewInvoice_ClickAsync(object sender, EventArgs e)
        {
            var invoiceFilter = new InvoiceIdFilter();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The IDs are captured before FilterRows runs, so the same list drives both the row
            // filter and the background run below.
            invoiceFilter.InvoiceIds = this.invoiceClientPatients.GetRowIds().ToArray();
            this.invoiceClientPatients.FilterRows(invoiceFilter.ContainsInvoiceId);

            this.RefreshInvoiceGrid();
            this.NotifyRowSelected();

            await this.RunInBackgroundAsync(invoiceFilter.InvoiceIds);

            SplashHelper.CloseSplash(true);
        }

        private async void btnWaiveCharges_ClickAsync(object sender, EventArgs e)
        {
            var orderFilter = new InvoiceIdHolder();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209), false, false, ParentFormState.Locked);

            // Select yields one group ID per row without removing duplicates, so rows that share a
            // group add that ID more than once.
            orderFilter.OrderIds = this.invoiceClientPatients.GetRows().Select(DelegateCache.Instance.SelectInvoiceGroupId).ToList();

            var chargeContext = new ChargeContext();
            chargeContext.Filter = orderFilter;
            // Both services are assigned into the context and disposed when the block ends;
            // because the await sits inside the block, disposal waits for WaiveAndUpdateBilling to
            // finish.
            using (chargeContext.Charges = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (chargeContext.BillingOrders = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                await Task.Run(() => chargeContext.WaiveAndUpdateBilling());
            }

            // The rows are filtered only after the waive has finished on the background thread.
            this.invoiceClientPatients.FilterRows(orderFilter.ContainsOrder);

            await this.RunInBackgroundAsync(orderFilter.OrderIds);

            SplashHelper.CloseSplash(true);
        }

        private async void btnAddOrderDiagnosis_ClickAsync(object sender, EventArgs e)
        {
            var diagnosis = new DiagnosisClosure();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);

            // Order IDs are collected before the dialog opens, so they reflect the rows as they
            // were when the button was clicked.
            diagnosis.OrderIds = this.invoiceClientPatients.GetRowIds().ToList();

            using (var dialog = new DiagnosisPickerForm(null, 0))
            {
                // The locking splash is closed before the modal picker is shown; if the user
                // cancels, nothing else runs and no splash stays open.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);

                    diagnosis.DiagnosisIds = dialog.GetSelectedIds().ToList();

                    using (diagnosis.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                    {
                        await Task.Run(() => diagnosis.AddDiagnosisToOrder());

                        // This refresh runs while the diagnosis service is still undisposed, and
                        // the splash is closed inside the same block.
                        await this.ApplySelectedIdsAsync(diagnosis.OrderIds);

                        this.chargeGrid.UnSelectAllRow();
                        this.invoiceGrid.Clear();

                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        private async void btnAddPatientDiagnosis_ClickAsync(object sender, EventArgs e)
        {
            var diagnosis = new DiagnosisClosure2();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);

            // Unlike the order handler, this one takes one patient ID per row rather than the row
            // IDs, so several rows for the same patient give repeated IDs.
            diagnosis.PatientIds = this.invoiceClientPatients.GetRows().Select(DelegateCache.Instance.GetInvoicePatientId).ToList();

            using (var dialog = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);

                    diagnosis.DiagnosisIds = dialog.GetSelectedIds().ToList();

                    using (diagnosis.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                    {
                        // Here the service is disposed right after AddDiagnoses completes, before
                        // the grids are refreshed.
                        await Task.Run(() => diagnosis.AddDiagnoses());
                    }

                    this.chargeGrid.UnSelectAllRow();

                    // The refresh is driven by the entry IDs of the visible rows only, not by the
                    // patient IDs collected above.
                    await this.ApplySelectedIdsAsync(this.invoiceClientPatients.GetVisibleRows().Select(DelegateCache.Instance.SelectInvoiceEntryId));

                    SplashHelper.CloseSplash(true);
                }
            }
        }

        #endregion
    }
}
