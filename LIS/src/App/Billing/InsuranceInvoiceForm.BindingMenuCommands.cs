/*
 * Menu handlers that run binding actions on the invoices held in the insurance list. Each handler
 * shows a splash and collects ids from the list rows. It then creates a service from the global
 * provider and runs a context object's operation on a worker thread through Task.Run. Afterwards
 * it updates the grids and closes the splash. Because every await sits inside its using block,
 * each service is disposed only after the background work has finished.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm
    {
        #region Binding by MRN
        /// <summary>
        /// Charges: waives the charges of the selected invoices, updates their billing and removes them from the list.
        /// </summary>
        private async void Menu_BindingChargesByMRN()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209),
                false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // Ids come from every row GetRows returns. This one list feeds the waive filter, the
            // later FilterRows call and the send step.
            var invoiceIds = this.invoiceInsurances.GetRows().Select(_ => _.Id).ToList();

            // Both services stay alive until the awaited waive returns, then are disposed in
            // reverse order.
            using (var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                await Task.Run(() => new BillingWaiveContext { ChargeService = chargeService, BillingOrderService = billingOrderService, InvoiceFilter = new InsuranceRefreshState { InvoiceIds = invoiceIds } }.WaiveAndUpdateBilling());

            // This runs only after the waive has completed, using the id list captured before it.
            this.invoiceInsurances.FilterRows(_ => invoiceIds.Contains(_.Id));
            // Sending waits for the filter step. The splash closes only after the send finishes.
            await this.SendInvoicesAsync(invoiceIds);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Diagnosis: links the diagnoses picked in the dialog to the orders of the selected invoices.
        /// </summary>
        private async void Menu_BindingDiagnosisByMRN()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252),
                false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            var invoiceIds = this.invoiceInsurances.GetRowIds().ToList();
            // The rows to update are limited to visible rows whose id is in invoiceIds. For
            // example, if GetRowIds yields three ids but only two of those rows are visible,
            // diagnoses are linked for all three while only two rows get the new status.
            var insurances = this.invoiceInsurances.GetVisibleRows().Where(_ => invoiceIds.Contains(_.Id)).ToList();

            using (var pickerDialog = new DiagnosisPickerForm(null, 0))
            {
                // The splash is closed before the modal picker opens. If the result is not OK,
                // nothing is changed and the picker is just disposed.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(pickerDialog, this) == System.Windows.Forms.DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208),
                        false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                    // The picked ids are copied with ToList while the dialog still exists, so the
                    // worker lambda captures a fixed list.
                    var diagnosisIds = pickerDialog.GetSelectedIds().ToList();

                    using (var diagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                    {
                        // Linking runs off the UI thread. The service is disposed only after it
                        // completes.
                        await Task.Run(() => new DiagnosisContext { DiagnosisService = diagnosisService, DiagnosisIds = diagnosisIds, InvoiceFilter = new InsuranceSelection { InvoiceIds = invoiceIds } }.LinkDiagnosesToOrder());
                        SplashHelper.CloseSplash(true);

                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412234),
                            false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                        foreach (var insurance in insurances)
                        {
                            // This changes only the in-memory row objects. RefreshView below
                            // redraws them.
                            insurance.JobStatus = OrderRequisitionStatus.SuccessToCreate;
                        }

                        this.invoiceInsurances.RefreshView();
                        // After the view shows the new statuses, charges are queued, the updated
                        // rows are processed, the selection is cleared and the charge grid is
                        // emptied.
                        this.QueueChargeLoad();
                        this.ProcessSelectedInvoices(insurances);
                        this.invoiceGrid.UnSelectAllRow();
                        this.chargeGrid.Clear();
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        /// <summary>
        /// Diagnosis: copies the diagnoses of the selected patients to their orders.
        /// </summary>
        private async void Menu_CopyDiagnosisToOrders()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412307),
                false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // The row ids are passed as PatientIds to the copy and then to SaveSelectionAsync.
            var patientIds = this.invoiceInsurances.GetRowIds().ToList();

            using (var diagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                await Task.Run(() => new DiagnosisCopyContext { DiagnosisService = diagnosisService, PatientIds = patientIds }.CopyDiagnosesToOrders());

            // Saving starts only after the copy on the worker thread has finished.
            await this.SaveSelectionAsync(patientIds);
            this.invoiceGrid.UnSelectAllRow();
            this.chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Diagnosis: links the diagnoses picked in the dialog to the patients of the selected invoices.
        /// </summary>
        private async void Menu_BindingDiagnosisByPatient()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252),
                false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // Each row contributes its BillingPatientId. A patient with several invoices therefore
            // appears several times, and the list is passed on without removing duplicates.
            var patientIds = this.invoiceInsurances.GetRows().Select(_ => _.BillingPatientId).ToList();

            using (var filterDialog = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(filterDialog, this) == System.Windows.Forms.DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208),
                        false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                    var diagnosisIds = filterDialog.GetSelectedIds().ToList();

                    using (var diagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                        await Task.Run(() => new DiagnosisPatientContext { DiagnosisService = diagnosisService, DiagnosisIds = diagnosisIds, PatientIds = patientIds }.LinkDiagnosesToPatient());

                    // Only the invoice selection is cleared here. Row statuses and the charge grid
                    // are left as they were.
                    this.invoiceGrid.UnSelectAllRow();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
        #endregion
    }
}
