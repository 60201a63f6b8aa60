namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LIS.Express.Forms.Billing.Enums;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using DevExpress.XtraSplashScreen;
    using System.Threading.Tasks;
    
    /// <summary>
    /// Represents the invoice insurance form.
    /// </summary>
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Confirms the patient selection and saves or reloads the invoices.
        /// </summary>
        private async void SaveClick()
        {
            // The IDs are taken before the patient dialog runs, so the save covers the invoices as
            // they stood at this point.
            var invoiceIdCollection = this.invoiceInsurances.GetRowIds().ToList();
            var withInsurance = this.invoiceInsurances.GetRows();

            // The set removes duplicates, so a patient with several invoices is offered once.
            var patientIds = new HashSet<int>(withInsurance.Select(x => x.PatientID));

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Locked);

            // A cancelled dialog returns here without closing the splash shown above.
            if (!OrderSelectionHelper.EditPatientSelection(this, patientIds))
            {
                return;
            }

            // In update mode the invoices are reloaded instead of saved, so edits made in the
            // dialog come back from the store.
            if (this.formStatus == InvoiceFormStatus.Update)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                await this.ExecuteLoadAsync();

                SplashHelper.CloseSplash(true);
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.ReprocessInvoicesAsync(invoiceIdCollection);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Sends the invoices whose insurance is being revalidated and saves them.
        /// </summary>
        private async void RunInsuranceSync()
        {
            var withInsurance = this.invoiceInsurances.GetRows()
                .Where(x => x.BillingMode == MIVITIX.Core.Shared.Enums.BillingSystemStatus.ReviewInsurance)
                .ToList();

            // With nothing under revalidation, no splash is shown and nothing is sent or saved.
            if (!withInsurance.Any())
            {
                return;
            }

            var invoiceIds = withInsurance.Select(x => x.Id).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407426), false, false, ParentFormState.Locked);

            // The invoices under insurance review are scheduled again for the automatic billing
            // job (their orders leave ReviewInsurance), so this list rebuilds without them.
            await this.SaveInvoicesAsync(withInsurance);

            // The invoices that were sent are reloaded from the store.
            await this.ReprocessInvoicesAsync(invoiceIds);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Sets the status of the billing charges.
        /// </summary>
        private async void LoadBillingCharges()
        {
            // As an async void handler, any exception from the status update is raised on the UI
            // context instead of reaching a caller.
            await this.SetChargeStatusAsync(BillingChargeStatus.AuthorizationConsentAutomated);
        }

        /// <summary>
        /// Confirms the additional fees and saves the invoices.
        /// </summary>
        private async void SaveChargeIds()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Locked);

            // The same array goes to the fee dialog and to the save, so both cover the same
            // invoices.
            var invoiceIdCollection = this.invoiceInsurances.GetRowIds().ToArray();

            if (!OrderSelectionHelper.EditAdditionalFees(this, invoiceIdCollection))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.ReprocessInvoicesAsync(invoiceIdCollection);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Confirms the selection of the insured charges and saves the invoices.
        /// </summary>
        private async void SaveChargeInsurances()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Locked);

            var invoiceIdCollection = this.invoiceInsurances.GetRowIds().ToArray();

            // Only sensitivity charges are offered; an empty list is still
            // passed to the dialog.
            var chargeInsurances = this.invoiceInsurances.GetRows().SelectMany(x => x.Charges)
                .Where(x => x.ChargeType == BillingCharge.Sensitivity)
                .Select(x => x.Id)
                .ToList();

            if (!OrderSelectionHelper.EditSensitivitySelection(this, chargeInsurances))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.ReprocessInvoicesAsync(invoiceIdCollection);

            SplashHelper.CloseSplash(true);
        }
    }
}
