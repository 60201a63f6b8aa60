/*
 * Async handlers on the invoice form that push charge and invoice changes through the same
 * pattern. Each shows a splash with a message while the parent form is locked, collects ids from
 * the invoice grid, and opens an OrderSelectionHelper edit dialog with them. It then re-shows the
 * splash without a message while it awaits a form reload or UpdateChargeOrderAsync, and closes the
 * splash at the end. The handlers are async void, so callers cannot await their completion.
 */
namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using LIS.Express.Forms.Billing.Enums;

    internal partial class InvoiceForm3 : ScannerForm
    {
        private async void UpdateInvoiceAsync()
        {
            // Patient ids come from all grid rows, and the set drops duplicates: rows for patients
            // 5, 5 and 7 give {5, 7}.
            var patientIds = new HashSet<int>(this.invoiceGrid.GetRows().Select(x => x.PatientID));
            // Invoice ids come only from visible rows whose patient is in that set.
            var invoiceIds = this.invoiceGrid.GetVisibleRows().Where(x => patientIds.Contains(x.PatientID)).Select(x => x.InvoiceId).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Locked);

            OrderSelectionHelper.EditPatientSelection(this, patientIds);

            // In Update status the whole form is reloaded. Otherwise only the collected invoice
            // ids are sent to UpdateChargeOrderAsync.
            if (this.formStatus == InvoiceFormStatus.Update)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                await this.LoadAsync();

                SplashHelper.CloseSplash(true);
            }
            else
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                await this.UpdateChargeOrderAsync(invoiceIds);

                // After the update, the charge editor's row selection and grid are reset.
                this.chargeEditEntity.UnSelectAllRow();
                this.chargeEditGrid.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Sets the charge status to Billed. No splash or selection dialog is shown on this path.
        /// </summary>
        private async void UpdateBillingStatus()
        {
            await this.SetChargeStatusAsync(BillingChargeStatus.Billed);
        }

        private async void UncheckBillingAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Locked);

            var barCodes = this.invoiceGrid.GetRowIds().ToArray();
            // If the dialog returns false, the method returns before the second splash and the
            // update.
            if (!OrderSelectionHelper.EditAdditionalFees(this, barCodes))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.UpdateChargeOrderAsync(barCodes);

            SplashHelper.CloseSplash(true);
        }

        private async void UncheckBillingOnChargeViewAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Locked);

            var barCodes = this.invoiceGrid.GetRowIds().ToArray();
            // The selection dialog receives only service charges, flattened from every row's
            // charges. The update below is still driven by the row ids in barCodes.
            var chargeIds = this.invoiceGrid.GetRows().SelectMany(x => x.Charges).Where(x => x.IsService).Select(x => x.ChargeId)
                .ToList();
            if (!OrderSelectionHelper.EditSensitivitySelection(this, chargeIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.UpdateChargeOrderAsync(barCodes);

            SplashHelper.CloseSplash(true);
        }

        private async void ApproveInvoicesAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Locked);

            var barCodes = this.invoiceGrid.GetRowIds().ToArray();
            // The same row ids go to the dialog and, on success, to the charge order update.
            if (!OrderSelectionHelper.EditOrganismSelection(this, barCodes))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.UpdateChargeOrderAsync(barCodes);

            SplashHelper.CloseSplash(true);
        }

        private async void CancelInvoicesAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);

            var barCodes = this.invoiceGrid.GetRowIds().ToArray();
            // A false result skips the update. A true result sends the same row ids on to the
            // charge order update.
            if (!OrderSelectionHelper.EditProcedureSelection(this, barCodes))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.UpdateChargeOrderAsync(barCodes);

            SplashHelper.CloseSplash(true);
        }
    }
}
