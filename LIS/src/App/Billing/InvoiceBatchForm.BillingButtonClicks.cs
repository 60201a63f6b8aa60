/*
 * Button handlers that run batch billing work on the rows currently listed in invoiceList. Each
 * handler shows a splash screen and collects row ids or patient ids from the list. It then runs a
 * dialog or background work and refreshes the invoices through ApplyInvoiceFilter or
 * ProcessInvoicesAsync. The splash is closed before any modal dialog opens and shown again for the
 * follow-up work, so it never covers a dialog.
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

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        private async void CalculateFees_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Unlocked);
            // ToArray copies the ids into a fixed array before the await, so the batch passed to
            // ApplyIdsAsync doesn't change if the list changes meanwhile.
            var selectedIds = invoiceList.GetRowIds().ToArray();
            await ApplyIdsAsync(selectedIds);
            // Reapplying the filter after ApplyIdsAsync lets the grid show the rows as they are
            // after that call.
            this.ApplyInvoiceFilter();
            SplashHelper.CloseSplash(true);
        }

        private async void ChangeBillingStatus_Click(object sender, EventArgs e)
        {
            var selectedIds = invoiceList.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Unlocked);
            // ProcessOrdersAsync gets the selected ids and BillingStatus.ClarificationCompleted,
            // and returns a form; the using disposes that form once its dialog closes.
            using (var ordersForm = await BillingOrdersForm.ProcessOrdersAsync(selectedIds, BillingStatus.ClarificationCompleted, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ordersForm, this);
            }
            // This splash has no message text and covers only the invoice reload.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await this.ProcessInvoicesAsync(false, false);
            SplashHelper.CloseSplash(true);
        }

        private async void AssignDiagnoses_Click(object sender, EventArgs e)
        {
            // DiagnosisAssignment holds the order ids, the chosen diagnosis ids and the service
            // that ApplyDiagnoses uses.
            var diagnosisState = new DiagnosisAssignment();
            // This first splash is parented to ParentForm, while the later one is parented to this
            // form.
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Unlocked);
            diagnosisState.OrderIds = invoiceList.GetRowIds().ToList();
            using (var dialog = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);
                // On cancel the method returns here; the splash is already closed, so nothing
                // stays open.
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Unlocked);
                diagnosisState.DiagnosisIds = dialog.GetSelectedIds().ToList();
                // The service is stored on diagnosisState and disposed at the end of the using,
                // after ApplyDiagnoses and the invoice reload have both finished.
                using (diagnosisState.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                {
                    // Task.Run moves ApplyDiagnoses off the UI thread, so the form keeps
                    // responding while it runs.
                    await Task.Run(new Action(diagnosisState.ApplyDiagnoses));
                    await this.ProcessInvoicesAsync(false, false);
                    this.invoiceGrid.UnSelectAllRow();
                    this.chargeGrid.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void AddDiagnoses_Click(object sender, EventArgs e)
        {
            var diagnosisState = new DiagnosisAdder();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Unlocked);
            // This collects patient ids, not order ids, by mapping each row through
            // DelegateCache.Instance.GetPatientIdSecond.
            diagnosisState.PatientIds = invoiceList.GetRows().Select(DelegateCache.Instance.GetPatientIdSecond).ToList();
            using (var dialog = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Unlocked);
                diagnosisState.DiagnosisIds = dialog.GetSelectedIds().ToList();
                // Here the service is disposed right after AddDiagnoses, before the grid is
                // unselected and the invoices are reloaded.
                using (diagnosisState.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                {
                    await Task.Run(new Action(diagnosisState.AddDiagnoses));
                }
                this.invoiceGrid.UnSelectAllRow();
                // The first argument is true here, while every other handler passes false.
                await this.ProcessInvoicesAsync(true, false);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void TravelFee_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var travelFeeForm = new TravelFeeForm2(TravelFeeType.SalaryBonus, null))
            {
                // HandleGridEvent receives FeeCalculated events while the travel fee dialog is
                // open.
                travelFeeForm.FeeCalculated += this.HandleGridEvent;
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(travelFeeForm, this);
            }
            // After the dialog closes, the invoices are reloaded, the selection is cleared and the
            // charge grid is emptied.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Unlocked);
            await this.ProcessInvoicesAsync(false, false);
            this.invoiceGrid.UnSelectAllRow();
            this.chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }
    }
}
