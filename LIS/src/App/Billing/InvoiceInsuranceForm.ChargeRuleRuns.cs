/*
 * Event handlers for the invoice insurance form that reprocess invoices after a selection dialog,
 * edit one charge by its type, drop selected charges from their parent invoices and save them, or
 * mark charges as waived after confirmation. Each handler reads the current rows of the invoice or
 * charge grid and hands them to OrderSelectionHelper dialogs or to the form's async save,
 * reprocess and status methods. A splash is shown first and is replaced with a message-free one
 * while the long async work runs.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        #region Methods

        #region Window Event Handlers

        /// <summary>
        /// Every row id in the invoice grid is passed, not just the selected ones. Reprocessing
        /// runs only when the selection dialog returns true, and the splash is then closed after
        /// ReprocessInvoicesAsync completes.
        /// </summary>
        private async void CheckAndRunSelectedCharges(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Unlocked);

            var ids = invoiceInsurances.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrganismSelection(this, ids))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ReprocessInvoicesAsync(ids);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Works the same way as CheckAndRunSelectedCharges but uses the procedure selection dialog
        /// and a different splash message.
        /// </summary>
        private async void CheckAndRunSelectedInvoices(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Unlocked);

            var ids = invoiceInsurances.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditProcedureSelection(this, ids))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ReprocessInvoicesAsync(ids);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Works the same way as the two handlers above but uses the order test selection dialog.
        /// </summary>
        private async void CheckAndRunAllCharges(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Unlocked);

            var ids = invoiceInsurances.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrderTestSelection(this, ids))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ReprocessInvoicesAsync(ids);
            SplashHelper.CloseSplash(true);
        }

        private async void ApplyChargeRuleAndRun(object sender, EventArgs e)
        {
            // First throws if the charge grid has no rows, so at least one charge row must exist;
            // only that first row is edited.
            var charge = chargeInsurances.GetRows().First();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

            var changed = false;
            // The charge type picks which edit dialog opens for the charge id. An unmatched type
            // closes the splash and leaves changed false, so nothing is refreshed.
            switch (charge.ChargeType)
            {
                case BillingCharge.OrderEntry:
                    changed = OrderSelectionHelper.EditOrderEntryById(this, charge.ChargeId);
                    break;
                case BillingCharge.AdditionalFee:
                    changed = OrderSelectionHelper.EditAdditionalFeeById(this, charge.ChargeId);
                    break;
                case BillingCharge.Procedure:
                    changed = OrderSelectionHelper.EditProcedureById(this, charge.ChargeId);
                    break;
                case BillingCharge.Record:
                    changed = OrderSelectionHelper.EditRecordById(this, charge.ChargeId);
                    break;
                case BillingCharge.Organism:
                    changed = OrderSelectionHelper.EditOrganismById(this, charge.ChargeId);
                    break;
                case BillingCharge.Sensitivity:
                    changed = OrderSelectionHelper.EditSensitivityById(this, charge.ChargeId);
                    break;
                case BillingCharge.Identifier:
                    changed = OrderSelectionHelper.EditIdentifierById(this, charge.ChargeId);
                    break;
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }

            // The invoices are reloaded only when the dialog reports a change.
            if (changed)
            {
                RefreshInvoices();
            }
        }

        private async void RemoveWaivedCharges(object sender, EventArgs e)
        {
            var selectedChargeDataTransferObjects = chargeInsurances.GetRows().ToList();
            // The charge grid is narrowed to the charges being removed by matching ChargeId.
            chargeInsurances.FilterRows(x => selectedChargeDataTransferObjects.Any(y => y.ChargeId == x.ChargeId));
            var invoiceDataTransferObjects = invoiceInsurances.GetRows().ToArray();
            foreach (var selectedChargeInsuranceDataTransferObject in selectedChargeDataTransferObjects)
            {
                // Each charge's Parent.Id must match an invoice row, or First throws.
                var invoiceDataTransferObject = invoiceDataTransferObjects.First(x => x.Id == selectedChargeInsuranceDataTransferObject.Parent.Id);
                var invoiceChargeDataTransferObjects = invoiceDataTransferObject.Charges.ToList();
                // A new list is built and assigned back, so every charge with this ChargeId leaves
                // the invoice. For example, an invoice holding charges 1 and 2 with charge 1
                // removed keeps only [2].
                invoiceChargeDataTransferObjects.RemoveAll(x => x.ChargeId == selectedChargeInsuranceDataTransferObject.ChargeId);
                invoiceDataTransferObject.Charges = invoiceChargeDataTransferObjects;
            }

            // This query is lazy and is run again by FilterRows and by the save. Invoices left
            // with no charges are dropped from both: an invoice whose only charge was removed is
            // neither shown nor saved.
            var invoiceDataTransferObjectsToUpdate = invoiceDataTransferObjects.Where(x => x.Charges.Count() > 0).Select(x => x.Id);
            invoiceInsurances.FilterRows(x => invoiceDataTransferObjectsToUpdate.Contains(x.Id));

            await SaveAllInvoicesAsync(invoiceDataTransferObjectsToUpdate);
            // After saving, the charge selection and invoice grid are cleared before the full
            // reload.
            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();
            RefreshAll();
        }

        private async void ConfirmWaiveCharges(object sender, EventArgs e)
        {
            // The status changes only when the user answers OK. Cancel leaves every charge
            // unchanged.
            if (MessageDialogs.ShowMessage(Resources.AlertWaivedcharges, "", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295),
                ReviewStage.Approved, MessageBoxButtons.OKCancel, "", this, SwitchState.Off) == DialogResult.OK)
            {
                await SetChargeStatusAsync(BillingChargeStatus.Waived);
            }
        }

        #endregion Window Event Handlers

        #endregion Methods
    }
}
