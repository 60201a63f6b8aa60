/*
 * Event handlers for batch actions on the selected rows of the invoice grid. Each handler reads
 * row data from fieldAccess and opens a modal dialog. It then calls LoadChargesByIdsAsync to
 * reload the affected invoices. A splash form is closed before each modal dialog opens and is
 * reopened for the work and reload that follow.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

#pragma warning disable

namespace App.Billing {
    internal partial class InvoiceBatchProcessor : ScannerForm {
        private async void OnDiagnosisItemClick(object sender = default, EventArgs e = default) {
            // Gathers order ids and diagnosis ids so that AssignDiagnoses can run on them
            // together.
            var context = new DiagnosisAssigner();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Unlocked);

            // Takes ids from every row fieldAccess returns, before the picker opens.
            context.OrderIds = fieldAccess.GetRows().Select(DelegateCache.Instance.SelectPatientId).ToList();
            using (var selectionForm = new DiagnosisPickerForm(null, 0)) {
                SplashHelper.CloseSplash(true);
                // A cancelled picker returns at this point. The splash has already been closed, so
                // nothing is left open.
                if (WinFormsHelpers.ShowDialogTracked(selectionForm, this) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Unlocked);
                context.DiagnosisIds = selectionForm
                    .GetSelectedIds().ToList();
                context.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                                                                .Create<DiagnosisService>();
                try {
                    // Runs on a thread-pool thread so the UI thread stays responsive while
                    // diagnoses are assigned.
                    await Task.Run(context.AssignDiagnoses);
                }
                finally {
                    // The finally block disposes the service whether or not AssignDiagnoses
                    // throws.
                    context.DiagnosisService?.Dispose();
                }
                this.invoiceGrid.UnSelectAllRow();

                // Reloads from the visible rows rather than the ids captured earlier.
                await this.LoadChargesByIdsAsync(fieldAccess.GetVisibleRows().Select(DelegateCache.Instance.SelectInvoiceIdKey));
                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnBillingStatusItemClick(object sender = default, EventArgs e = default) {
            // Ids are captured before the dialog opens, so the reload after it uses the same rows.
            var selectedIds = fieldAccess.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Unlocked);

            // The Review status is processed while the splash is still showing, because the form
            // is only returned once ProcessOrdersAsync completes.
            using (var ordersForm = await BillingOrdersForm.ProcessOrdersAsync(selectedIds, BillingStatus.Review, false)) {
                SplashHelper.CloseSplash(true);
                // The dialog result is ignored, so the reload below runs however the dialog was
                // closed.
                WinFormsHelpers.ShowDialogTracked(ordersForm, this);
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await this.LoadChargesByIdsAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }

        private async void OnPrintItemClick(object sender = default, EventArgs e = default) {
            var selectedIds = fieldAccess.GetRowIds().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var travelFeeForm = new TravelFeeForm2()) {
                // The handler is attached before the dialog opens, so every FeeCalculated raised
                // during the dialog reaches HandleRowSelected.
                travelFeeForm.FeeCalculated += this.HandleRowSelected;
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(travelFeeForm, this);
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Unlocked);
            await this.LoadChargesByIdsAsync(selectedIds);
            // Selection and charge details are cleared after the reload.
            this.invoiceGrid.UnSelectAllRow();
            this.chargeGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async void OnVoidItemClick(object sender = default, EventArgs e = default) {
            var filter = new PatientIdArrayFilter();
            var selectedRows = fieldAccess.GetRows();
            // Rows are grouped by WrapClientId. For example, three rows with the same key form one
            // group, which gives true. An empty selection forms zero groups, which gives false.
            bool singleClient = selectedRows.GroupBy(DelegateCache.Instance.WrapClientId).Count() == 1;
            filter.OrderIds = selectedRows.Select(DelegateCache.Instance.GetInvoicePatientId).ToArray();
            using (var selectionDialog = new PatientAddressForm(filter.OrderIds, singleClient)) {
                WinFormsHelpers.ShowDialogTracked(selectionDialog, this);
                // This query is deferred, so the filter runs when LoadChargesByIdsAsync enumerates
                // it, after the dialog has closed.
                var invoiceIds = fieldAccess.GetVisibleRows().Where(filter.IsPatientInOrders).Select(DelegateCache.Instance.GetInvoiceIdValue);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                await this.LoadChargesByIdsAsync(invoiceIds);
                this.invoiceGrid.UnSelectAllRow();
                this.chargeGrid.Clear();

                SplashHelper.CloseSplash(true);
            }
        }
    }
}
