/*
 * Saves the filtered insurance payments and refreshes the grid, prompting first when any payment
 * carries a patient-responsibility amount. A Cancel answer resets the form without saving, Retry
 * saves and then opens an invoice for the flagged charges, and any other answer or no flagged
 * payments takes the plain save path.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        #region Methods

        private async Task LoadRowsAsync()
        {
            // Materialized once so the flagged subset, the record numbers and the update all work
            // from the same snapshot.
            var payments = GetFilteredPayments().ToList();

            var insuranceRecords = payments.Where(DelegateCache.Instance.HasPatientResponsibilityAmount).ToList();

            // Left lazy over the fixed list, so each later Contains call re-runs this projection.
            IEnumerable<int> ids = payments.Select(DelegateCache.Instance.GetRecordNumber);

            if (insuranceRecords.Any())
            {
                var result = MessageDialogs.ShowMessage(
                    LIS.Properties.Resources.PatientResponsibilityBilledAlert,
                    ResourceStrings.GetString2(410367),
                    ResourceStrings.GetString2(410402),
                    ResourceStrings.GetString2(106295),
                    ReviewStage.Draft,
                    MessageBoxButtons.AbortRetryIgnore,
                    "",
                    this,
                    SwitchState.On);

                // Leaves every payment unchanged, because the reset happens before any update.
                if (result == DialogResult.Cancel)
                {
                    ResetForm();
                    return;
                }

                if (result == DialogResult.Retry)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    await UpdatePaymentsAsync(payments);
                    SplashHelper.CloseSplash(true);

                    // The order lines of only the flagged records choose which charges the invoice
                    // form loads.
                    var rowIndexes = insuranceRecords.Select(DelegateCache.Instance.GetOrderLine).ToList();

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(410443), false, false, ParentFormState.Locked);
                    await ComputeChargeTotalsAsync(insuranceRecords);

                    using (var invoiceForm = await InvoiceForm.CreateForChargesAsync(rowIndexes, false))
                    {
                        // The splash is closed after the invoice form is built but before it is
                        // shown, so the locked splash does not sit over the modal dialog.
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
                    }

                    insurancePayments.FilterRows(p => ids.Contains(DelegateCache.Instance.GetRecordNumber(p)));
                    await RunGridUpdateAsync(ids);
                    ResetForm();
                    return;
                }
            }

            // Reached with no flagged records, or when the answer is neither Cancel nor Retry.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await UpdatePaymentsAsync(payments);

            if (insuranceRecords.Any())
            {
                await ComputeChargeTotalsAsync(insuranceRecords);
            }

            // Narrows the grid to the saved record numbers before it is refreshed.
            insurancePayments.FilterRows(p => ids.Contains(DelegateCache.Instance.GetRecordNumber(p)));
            await RunGridUpdateAsync(ids);
            ResetForm();
            // Unlike the Retry path, the splash stays up until the form has been reset.
            SplashHelper.CloseSplash(true);
        }

        #endregion
    }
}
