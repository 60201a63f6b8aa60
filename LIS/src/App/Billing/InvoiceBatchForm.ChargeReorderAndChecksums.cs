/*
 * Handles the invoice batch form's charge commands and keeps checksums on the visible invoices.
 * Two grid commands act on the selected charge: one edits its billing charge and reloads, the
 * other opens its billing rule editor. When a reorder task completes, the charge order is saved
 * through the invoice patient service. Recalculate methods stamp checksums on charges and
 * invoices, and the HasInvalid methods rebuild the same strings and compare, so both sides must
 * keep identical formats.
 */
#region Using

using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
#endregion

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        #region Events

        private void OnBillChargeItemClick(object sender, ItemClickEventArgs e)
        {
            // Single throws unless exactly one row is returned.
            ChargeClientPatientDTO chargeSelected = this.chargeList.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Unlocked);
            OrderSelectionHelper.EditBillingCharge(this, chargeSelected.ChargeType, chargeSelected.ChargeId, BillingType.Client);
            // Reloads the charges after the edit call so the grid shows the current data.
            this.ReloadCharges();
        }

        private void OnEditChargeItemClick(object sender, ItemClickEventArgs e)
        {
            ChargeClientPatientDTO chargeSelected = this.chargeList.GetRows().Single();
            // A zero charge id ends the command before any splash or dialog appears.
            if (chargeSelected.ChargeId == 0)
            {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Unlocked);
            using (var dialog = new BillingRuleEditForm(chargeSelected.ChargeId))
            {
                // The splash covers only the dialog's construction and is closed before the modal
                // dialog is shown.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, ParentForm);
            }
        }

        private void OnReorderCompleted(Task task)
        {
            // The task argument is not used; completion only triggers saving the order.
            this.ReorderCharges();
        }

        #endregion

        private void ReorderCharges()
        {
            // Charges are flattened in visible invoice order, then charge order, and that sequence
            // is what the service receives.
            IEnumerable<ChargeClientPatientDTO> charges = this.invoiceList.GetVisibleRows().SelectMany(c => c.Charges);

            using (InvoicePatientService service = GlobalConfiguration.Current.Services.Get<IProviderService>().
                Create<InvoicePatientService>())
            {
                service.ReorderCharges(charges);
            }
        }

        #region Checksums

        private void RecalculateCharges(IEnumerable<InvoiceClientPatientDTO> invoices = null)
        {
            IEnumerable<InvoiceClientPatientDTO> source = invoices;
            if (invoices == null)
                source = this.invoiceList.GetVisibleRows().ToList();

            // With invoices holding 2 and 3 charges, five charge checksums are written.
            foreach (ChargeClientPatientDTO charge in source.SelectMany(c => c.Charges))
            {
                // The five values go into the resource format in this fixed order;
                // HasInvalidChargeChecksum must use the same order or every charge reads as
                // invalid.
                string value = string.Format(ResourceStrings.GetString2(339222), charge.Deductible, charge.CoPay, charge.CoIns, charge.Price, charge.NumberOfUnits);
                charge.CheckSum = Checksum.GetCheckSum(value);
            }
        }

        private void RecalculateInvoiceChecksums(IEnumerable<InvoiceClientPatientDTO> invoices = null)
        {
            IEnumerable<InvoiceClientPatientDTO> source = invoices;
            if (invoices == null)
                source = this.invoiceList.GetVisibleRows().ToList();

            foreach (InvoiceClientPatientDTO invoice in source)
            {
                string separator = ResourceStrings.GetString2(248822);
                // Charges with LisIds 7, 9 and 12 give the three ids joined by the separator, so
                // reordering, adding or removing a charge changes the invoice checksum.
                string value = string.Join<int>(separator, invoice.Charges.Select(c => c.LisId).ToArray());
                invoice.CheckSum = Checksum.GetCheckSum(value);
            }
        }

        private bool HasInvalidChargeChecksum()
        {
            // Stops at the first charge whose rebuilt checksum differs; with no charges the result
            // is false.
            foreach (ChargeClientPatientDTO charge in this.invoiceList.GetVisibleRows().SelectMany(c => c.Charges))
            {
                if (!Checksum.GetCheckSum(string.Format(ResourceStrings.GetString2(339222), charge.Deductible, charge.CoPay, charge.CoIns, charge.Price, charge.NumberOfUnits)).Equals(charge.CheckSum))
                    return true;
            }
            return false;
        }

        private bool HasInvalidInvoiceChecksum()
        {
            foreach (InvoiceClientPatientDTO invoice in this.invoiceList.GetVisibleRows().ToList())
            {
                if (!Checksum.GetCheckSum(string.Join<int>(ResourceStrings.GetString2(248822), invoice.Charges.Select(c => c.LisId).ToArray())).Equals(invoice.CheckSum))
                    return true;
            }
            return false;
        }

        #endregion

        public bool ActionEnabled
        {
            set
            {
                // A disabled action button is also hidden.
                this.actionButton.Enabled = value;
                this.actionButton.Visible = value;
            }
        }
    }
}
