/*
 * Handles the charge grid's toolbar actions: marking suspended charges billed, opening CPT code
 * detail, filling diagnosis pointers and modifier text. It also asks before closing with unsaved
 * edits and releases resources on dispose. Unsaved edits are found by checksums:
 * UpdateChargeChecksums and UpdateInvoiceChecksums store a baseline on each row, and
 * HasModifiedCharges and HasModifiedInvoices recompute and compare against it. The baseline must
 * be refreshed after rows are loaded or saved, or closing will report changes that are already
 * stored.
 */
namespace App.Billing
{
    using DevExpress.XtraBars;
    using DevExpress.XtraSplashScreen;
    using LIS.Express;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using LIS.Properties;

    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        private void MarkAllChargesStatus(object sender, ItemClickEventArgs e)
        {
            // Only Suspended charges flip to Billed; every other status is left as it is.
            foreach (var item in chargeGrid2.GetRows().Where(item => item.ChargeStatus == BillingChargeStatus.Suspended))
            {
                item.ChargeStatus = BillingChargeStatus.Billed;
            }

            // The statuses were changed in place on the row objects, so the grid is redrawn to
            // show them.
            expressGrid.RefreshRows();
        }

        private void ShowCptCodeDetail(object sender, ItemClickEventArgs e)
        {
            // Single() throws unless GetRows returns exactly one row.
            var charges = chargeGrid2.GetRows().Single();
            if (charges.CptCodeId == null)
                return;

            // The splash covers construction of the detail form and is closed before the modal
            // dialog opens.
            SplashHelper.ShowSplashForm(ParentForm, true, true, Resources.Charges, Resources.Loading, false, true, ParentFormState.Locked);
            using var frmCptChargeFile = new PermittedDiagnosisForm(charges.CptCodeId);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(frmCptChargeFile, ParentForm);
        }

        private void AssignDiagnosisPointers(object sender, ItemClickEventArgs e)
        {
            using var frmDiagnosesCodeDeletion = new DiagnosisPickerForm(null, default);
            if (WinFormsHelpers.ShowDialogTracked(frmDiagnosesCodeDeletion, this) != DialogResult.OK)
                return;
            // The selection is materialized once so the emptiness check and the id projection read
            // the same list.
            var diagnosisDTOs = frmDiagnosesCodeDeletion.GetSelectedDiagnoses().ToList();
            if (!diagnosisDTOs.Any())
                return;
            var ids = diagnosisDTOs.Select(x => x.DiagnosisId);
                SetDiagnosisPointers(ids.ToArray());
        }

        /// <summary>
        /// The first four ids fill diagnosis1 to diagnosis4, and any extra ids are ignored. Missing
        /// positions get 0, the default int: for [7, 9], diagnosis1 = 7, diagnosis2 = 9, and
        /// diagnosis3 and diagnosis4 = 0.
        /// </summary>
        private void SetDiagnosisPointers(IList<int> diagnosis)
        {
            var diagnosis1 = diagnosis.ElementAtOrDefault(0);
            var diagnosis2 = diagnosis.ElementAtOrDefault(1);
            var diagnosis3 = diagnosis.ElementAtOrDefault(2);
            var diagnosis4 = diagnosis.ElementAtOrDefault(3);

            // nameof gives the literal local names, such as "diagnosis1", so the grid fields must
            // carry these exact lowercase names.
            chargeGrid2.SetFieldValue(nameof(diagnosis1), diagnosis1);
            chargeGrid2.SetFieldValue(nameof(diagnosis2), diagnosis2);
            chargeGrid2.SetFieldValue(nameof(diagnosis3), diagnosis3);
            chargeGrid2.SetFieldValue(nameof(diagnosis4), diagnosis4);
        }

        private void CopyModifierCodes(object sender, ItemClickEventArgs e)
        {
            var selected = OrderSelectionHelper.PickModifiers(this);
            // A null result means the picker was dismissed, and the grid is left unchanged.
            if (selected == null)
                return;
            var modifiers = selected.Select(x => x.Modifier1).ToArray();
            SaveModifierCodes(modifiers);
        }

        private void SaveModifierCodes(string[] modifiers)
        {
            // For ["25", "59"] this gives "25, 59", stored in the single Modifier1 field. A null
            // array gives an empty string.
            var values = modifiers is not null ? string.Join(", ", modifiers) : string.Empty;
            chargeGrid2.SetFieldValue(nameof(ModifierDTO.Modifier1), values);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // The check runs only when closing has not already been cancelled elsewhere.
                if (!e.Cancel)
                {
                    // The || short-circuits, so invoice checksums are not computed once a charge
                    // difference is found.
                    var hasChanges = HasModifiedCharges()
                                     || HasModifiedInvoices();

                    // Closing is cancelled only when something differs and the user answers No to
                    // the notification.
                    e.Cancel = hasChanges
                               && NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
                }

                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                // If an exception is thrown before base.OnClosing runs, the exception is logged,
                // base.OnClosing is skipped, and e.Cancel keeps whatever value it had reached.
                LISLogger.WriteErrorLog(ex, null);
            }
        }

        private bool HasModifiedCharges()
        {
            // Only visible invoice rows are scanned, so rows filtered out of the grid are never
            // counted as modified.
            return (from invoiceInsuranceDTO in invoiceGrid.GetVisibleRows()
                    from charge in invoiceInsuranceDTO.Charges
                    where !ComputeChargeChecksum(charge).Equals(charge.CheckSum)
                    select invoiceInsuranceDTO).Any();
        }

        private bool HasModifiedInvoices()
        {
            return (from invoiceInsuranceDTO in invoiceGrid.GetVisibleRows().ToList()
                   let checkSum = ComputeInvoiceChecksum(invoiceInsuranceDTO)
                    where !checkSum.Equals(invoiceInsuranceDTO.CheckSum)
                    select invoiceInsuranceDTO).Any();
        }

        private void UpdateChargeChecksums(IEnumerable<InvoiceInsuranceDTO> collection = null)
        {
            // A null collection falls back to the currently visible invoice rows.
            var invoicesList = collection ?? invoiceGrid.GetVisibleRows().ToList();

            var allCharges = invoicesList
                .SelectMany(item => item.Charges);

            foreach (var charge in allCharges)
            {
                charge.CheckSum = ComputeChargeChecksum(charge);
            }
        }

        private void UpdateInvoiceChecksums(IEnumerable<InvoiceInsuranceDTO> collection = null)
        {
            var invoicesList = collection ?? invoiceGrid.GetVisibleRows().ToList();

            foreach (var invoice in invoicesList)
            {
                invoice.CheckSum = ComputeInvoiceChecksum(invoice);
            }
        }

        private void OnAnimationTick(object sender, EventArgs e)
        {
            currentFrame = animatedGifHelper.GetNextFrame();
            // Every row gets focus in turn, so afterwards the last row is focused. With no rows,
            // focus does not change.
            for (int i = 0; i < invoiceGrid.GetRowCount(); i++)
            {
                invoiceGrid.SetFocusedRow(i);
            }
        }

        private void ReorderCharges()
        {
            // The service is created through the provider and disposed when the method returns.
            using var invoiceInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
            var charges = invoiceGrid.GetVisibleRows()
                .Where(invoice => invoice.Charges.Any())
                .SelectMany(invoice => invoice.Charges);
            invoiceInsuranceService.ReorderCharges(charges);
        }

        protected override void Dispose(bool disposing)
        {
            // Components and the timer are released only on an explicit dispose. The fields below
            // are cleared on every call.
            if (disposing)
            {
                components?.Dispose();
                refreshTimer?.Stop();
                refreshTimer?.Dispose();
            }
            pendingIds?.Dispose();
            pendingIds = null;
            lookUpEditors?.Clear();
            lookUpEditors = null;
            // Cancelling signals any work holding this source's token. The source itself is not
            // disposed here.
            cancelSource?.Cancel();
            modifiers?.Clear();
            modifiers = null;
            base.Dispose(disposing);
        }
    }
}
