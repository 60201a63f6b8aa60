/*
 * Event handlers for the billing editor's toolbar items: attach chosen diagnoses to orders or to
 * patients, void orders, and open the travel fee dialog. Each handler follows the same sequence:
 * show a locking splash, snapshot the grid rows, close the splash before a modal dialog, then run
 * the work and refresh the grids. The service calls run on the thread pool so the form stays
 * responsive.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        /// <summary>
        /// The handler is async void, so an exception after an await is raised on the UI context
        /// rather than returned to a caller. The default parameters let code call it without event
        /// arguments.
        /// </summary>
        private async void OnAssignDiagnosesItemClick(object sender = null, EventArgs e = null)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);
            // The row ids are captured before the picker opens, so the saved orders are the rows
            // selected at click time.
            var invoiceIds = invoices.GetRowIds().ToList();

            using (var pickerForm = new DiagnosisPickerForm(null, 0))
            {
                // The splash is closed before the modal picker so it does not cover the dialog; if
                // the picker is cancelled, nothing else runs.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(pickerForm, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409467), false, true, ParentFormState.Locked);
                    var diagnosisIds = pickerForm.GetSelectedIds().ToList();

                    using (var diagnosisService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>())
                    {
                        await Task.Run(() => { diagnosisService.AddDiagnosisToOrder(invoiceIds, diagnosisIds); });

                        // The save runs after the background call finishes, while the service is
                        // still in scope. The selection and charge grid are then cleared so stale
                        // charges are not shown.
                        await SaveSelectedAsync(invoiceIds);

                        invoiceGrid.UnSelectAllRow();
                        chargeGrid.Clear();

                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        private async void OnAddDiagnosesItemClick(object sender = null, EventArgs e = null)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);
            // Here each row's ClientId is sent, not its row id, so the diagnoses are attached per
            // patient.
            var invoiceIds = invoices.GetRows().Select(r => r.ClientId).ToList();

            using (var pickerForm = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(pickerForm, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
                    var diagnosisIds = pickerForm.GetSelectedIds().ToList();

                    using (var diagnosisService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>())
                    {
                        await Task.Run(() => { diagnosisService.AddDiagnosisToPatient(invoiceIds, diagnosisIds); });
                    }
                    invoiceGrid.UnSelectAllRow();
                    // The rows are read again here, and their ClientIds are reprocessed to reload
                    // the grid with the new diagnoses.
                    await ProcessIdsAsync(invoices.GetRows().Select(r => r.ClientId), false);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void OnVoidItemClick(object sender = null, EventArgs e = null)
        {
            var invoiceIds = invoices.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

            // The orders are processed with Void status before the form is shown; the form only
            // displays the result.
            using (var billingForm = await BillingOrdersForm.ProcessOrdersAsync(invoiceIds, MIVITIX.Core.Shared.Enums.BillingStatus.Void, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(billingForm, this);
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // After the dialog closes, the same ids are reprocessed so the grid reflects the
            // voided status.
            await ProcessIdsAsync(invoiceIds, false);

            SplashHelper.CloseSplash(true);
        }

        private async void OnTravelFeeItemClick(object sender = null, EventArgs e = null)
        {
            var invoiceIds = invoices.GetRowIds().ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var travelFeeForm = new TravelFeeForm2(default(MIVITIX.Core.Shared.Enums.TravelFeeType), null))
            {
                // A calculated fee runs the same handler as a row selection. The subscription ends
                // when the form is disposed.
                travelFeeForm.FeeCalculated += HandleRowSelected;
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(travelFeeForm, this);
            }
        }
    }
}
