/*
 * Drives four batch edit commands and one single-charge edit on the invoice loader form, all in
 * the same sequence: lock the parent form behind a splash, open an OrderSelectionHelper dialog,
 * and go on only if the dialog reports an edit. On that path the method shows a splash with no
 * message, awaits ApplySelectedIdsAsync with patient ids, then closes the splash. The batch
 * commands take their ids from invoiceClientPatients before the dialog opens, so the reload uses
 * the ids captured at that moment. EditCharge instead takes the first visible row of chargeFilters
 * and chooses its editor by ChargeType.
 */
namespace App.Billing
{
    using System.Linq;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.Shared.Enums.MasterFiles;

    internal partial class InvoiceChargeLoader : ScannerForm
    {
        #region Public Methods

        /// <summary>
        /// Edits the sensitivities of the valid charges and reloads the selected patients.
        /// </summary>
        public async void InvoiceClients()
        {
            // While the dialog is open this splash carries a message and a true final flag; a
            // splash without a message replaces it before the reload.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Locked);

            // The ids are captured before the dialog opens. An empty selection gives an empty
            // array, and that array is still passed to the reload after a confirmed edit.
            var patientIds = this.invoiceClientPatients.GetSelectedRows3().Select(invoiceClient => invoiceClient.Id).ToArray();
            // As in the twin InsuranceInvoiceForm.OnSensitivityItemClick, the charges of the
            // visible rows whose ChargeType has bit 32 set are offered to the sensitivity dialog,
            // while the reload below still uses every queued id from patientIds.
            var availablePatientIds = this.invoiceClientPatients.GetVisibleRows().SelectMany(invoiceClient => invoiceClient.Charges).Where(charge => ((int)charge.ChargeType & 32) != 0).Select(charge => charge.ChargeId).ToList();
            // For example, a ChargeType value of 33 enters the list because 33 & 32 is 32, while
            // 16 gives 0 and is left out. A false result from the dialog ends the method here, so
            // no reload happens.
            if (!OrderSelectionHelper.EditSensitivitySelection(this, availablePatientIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The method is async void, so its caller gets control back at this await and cannot
            // observe when the reload finishes or whether it throws.
            await this.ApplySelectedIdsAsync(patientIds);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Edits the organisms of the selected patients and reloads them.
        /// </summary>
        public async void InvoiceFacilities()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Locked);
            var patientIds = this.invoiceClientPatients.GetSelectedRows3().Select(invoiceClient => invoiceClient.Id).ToArray();

            // Unlike InvoiceClients, this method passes the same selected ids to the dialog and to
            // the reload.
            if (!OrderSelectionHelper.EditOrganismSelection(this, patientIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await this.ApplySelectedIdsAsync(patientIds);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Edits the procedures of the selected patients and reloads them.
        /// </summary>
        public async void InvoiceInsurances()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);
            var patientIds = this.invoiceClientPatients.GetSelectedRows3().Select(invoiceClient => invoiceClient.Id).ToArray();

            // The flow matches InvoiceFacilities, with the procedure dialog in place of the
            // organism one.
            if (!OrderSelectionHelper.EditProcedureSelection(this, patientIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.ApplySelectedIdsAsync(patientIds);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Edits the order tests of the selected patients and reloads them.
        /// </summary>
        public async void EditOrderTests()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);
            var patientIds = this.invoiceClientPatients.GetSelectedRows3().Select(invoiceClient => invoiceClient.Id).ToArray();

            // The reload below runs only when the order test dialog returns true.
            if (!OrderSelectionHelper.EditOrderTestSelection(this, patientIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await this.ApplySelectedIdsAsync(patientIds);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Edits the first filtered charge by its charge type and reloads the selected patients.
        /// </summary>
        public async void EditCharge()
        {
            // First throws when chargeFilters has no visible rows, so this command needs at least
            // one; any other visible rows are ignored.
            var charge = this.chargeFilters.GetVisibleRows().First();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            var edited = false;
            // Each listed BillingCharge value maps to one OrderSelectionHelper editor, keyed by
            // ChargeId. The editor's result decides whether a reload follows.
            switch (charge.ChargeType)
            {
                case BillingCharge.OrderEntry:
                    edited = OrderSelectionHelper.EditOrderEntryById(this, charge.ChargeId);
                    break;
                case BillingCharge.AdditionalFee:
                    edited = OrderSelectionHelper.EditAdditionalFeeById(this, charge.ChargeId);
                    break;
                case BillingCharge.Procedure:
                    edited = OrderSelectionHelper.EditProcedureById(this, charge.ChargeId);
                    break;
                case BillingCharge.Record:
                    edited = OrderSelectionHelper.EditRecordById(this, charge.ChargeId);
                    break;
                case BillingCharge.Organism:
                    edited = OrderSelectionHelper.EditOrganismById(this, charge.ChargeId);
                    break;
                case BillingCharge.Sensitivity:
                    edited = OrderSelectionHelper.EditSensitivityById(this, charge.ChargeId);
                    break;
                case BillingCharge.Identifier:
                    edited = OrderSelectionHelper.EditIdentifierById(this, charge.ChargeId);
                    break;
                // Any other charge type closes the splash and leaves edited false, so the method
                // returns without reloading.
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }

            if (!edited)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // This reload takes the PatientID of every row in invoiceClientPatients, not only the
            // selected rows. The batch commands above use the Id of the selected rows instead.
            await this.ApplySelectedIdsAsync(this.invoiceClientPatients.GetRows().Select(invoiceClientPatient => invoiceClientPatient.PatientID).ToArray());

            SplashHelper.CloseSplash(true);
        }

        #endregion
    }
}
