/*
 * Saves a batch of insurance payments, refreshes the payment grid for their record serials and
 * resets the form. Payments that pass HasPatientResponsibilityEdit trigger a prompt first.
 * Choosing Retry also opens an invoice for those payments' order serials before the refresh. Any
 * other answer, or a batch with no such payments, takes the plain save path below. ClearSelection
 * refreshes the grid for every current row, then clears the row selection and the charges grid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        private async Task AddPaymentToView(List<PaymentInsuranceDTO> payments)
        {
            var filter = new PaymentIdFilter();

            List<PaymentInsuranceDTO> insuranceRecords;
            // The flagged payments drive both the prompt and the charge-total recomputation.
            insuranceRecords = payments.Where(DelegateCache.Instance.HasPatientResponsibilityEdit).ToList();

            filter.ids = payments.Select(DelegateCache.Instance.GetRecordSerial);

            // Only Cancel and Retry leave early. Any other dialog result drops out of the switch
            // into the common save path.
            if (insuranceRecords.Any())
            {
                switch (MessageDialogs.ShowMessage(LIS.Properties.Resources.PatientResponsibilityBilledAlert, ResourceStrings.GetString2(410367), ResourceStrings.GetString2(410402), ResourceStrings.GetString2(106295), ReviewStage.Draft, MessageBoxButtons.AbortRetryIgnore, "", this, SwitchState.On))
                {
                    case DialogResult.Cancel:
                        ResetForm();
                        return;

                    case DialogResult.Retry:
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        await UpdatePaymentsAsync(payments);
                        SplashHelper.CloseSplash(true);

                        List<int> selectedIds;
                        // Orders are collected from the flagged payments only, so the invoice
                        // covers just those charges.
                        selectedIds = insuranceRecords.Select(DelegateCache.Instance.GetOrderSerial).ToList();

                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(410443), false, false, ParentFormState.Locked);
                        await ComputeChargeTotalsAsync(insuranceRecords);

                        var result = await InvoiceForm.CreateForChargesAsync(selectedIds, false);
                        using (result)
                        {
                            // The splash locks the parent form, so it is closed before the invoice
                            // dialog is shown over this form.
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(result, this);
                        }

                        insurancePayments.FilterRows(filter.IsIdListed);
                        await RunGridUpdateAsync(filter.ids);
                        ResetForm();
                        return;
                }
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await UpdatePaymentsAsync(payments);

            // Charge totals only need recomputing when some payment passed the responsibility
            // check.
            if (insuranceRecords.Any())
            {
                await ComputeChargeTotalsAsync(insuranceRecords);
            }

            insurancePayments.FilterRows(filter.IsIdAlsoListed);
            await RunGridUpdateAsync(filter.ids);
            ResetForm();
            SplashHelper.CloseSplash(true);
        }

        private async void ClearSelection()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Refs are captured from the rows before the refresh, so each row shown is refreshed
            // before the selection is cleared.
            var ids = insurancePayments.GetRows().Select(DelegateCache.Instance.GetRecordRef).ToList();
            await RunGridUpdateAsync(ids);

            insuranceGrid.UnSelectAllRow();
            chargesGrid2.Clear();
            SplashHelper.CloseSplash(true);
        }
    }
}
