/*
 * Context-menu handlers for the invoice form that act on the rows selected in invoiceGrid or
 * chargeGrid. Each handler reads the selection, shows a splash that locks the parent form, and
 * then does one of two things: it opens an editing dialog, or it changes the in-memory invoice
 * objects. It then passes the affected invoice ids to UpdateChargeOrderAsync or SyncPatientsAsync,
 * or calls SetChargeStatusAsync, to apply or refresh the result.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;


namespace App.Billing
{

    internal partial class InvoiceForm3 : ScannerForm
    {
        public async void HandleMenuEditSelectedTests_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);
            // The ids are captured before the dialog opens, so the same invoices are refreshed
            // after the edit.
            var ids = invoiceGrid.GetRowIds().ToArray();
            // A false result means the selection edit was not confirmed, and the handler stops
            // without updating anything.
            if (!OrderSelectionHelper.EditOrderTestSelection(this, ids))
            {
                return;
            }

            // The splash is shown again without a description for the update phase, and it is
            // closed only after the await completes.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await UpdateChargeOrderAsync(ids);
            SplashHelper.CloseSplash(true);
        }

        public async void HandleMenuEditSelectedChargesWaive_Click(object sender, EventArgs e)
        {
            // Only the first selected charge is edited. First throws InvalidOperationException
            // when no charge row is selected.
            var selectedCharges = chargeGrid.GetRows().First();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            bool result = false;
            // The charge type chooses which OrderSelectionHelper editor opens for ChargeId. A type
            // not listed closes the splash and leaves result false, so the handler returns.
            switch (selectedCharges.ChargeType)
            {
                case BillingCharge.AnalyticalService:
                    result = OrderSelectionHelper.EditOrderEntryById(this, selectedCharges.ChargeId);
                    break;
                case BillingCharge.Sample:
                    result = OrderSelectionHelper.EditAdditionalFeeById(this, selectedCharges.ChargeId);
                    break;
                case BillingCharge.AdHoc:
                    result = OrderSelectionHelper.EditProcedureById(this, selectedCharges.ChargeId);
                    break;
                case BillingCharge.Courier:
                    result = OrderSelectionHelper.EditRecordById(this, selectedCharges.ChargeId);
                    break;
                case BillingCharge.Package:
                    result = OrderSelectionHelper.EditOrganismById(this, selectedCharges.ChargeId);
                    break;
                case BillingCharge.Product:
                    result = OrderSelectionHelper.EditSensitivityById(this, selectedCharges.ChargeId);
                    break;
                case BillingCharge.PackageItem:
                    result = OrderSelectionHelper.EditIdentifierById(this, selectedCharges.ChargeId);
                    break;
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }
            if (!result)
            {
                return;
            }

            // The refresh covers every visible invoice, not just the invoice that owns the edited
            // charge.
            var ids_refresh = invoiceGrid.GetVisibleRows().Select(x => x.InvoiceId).ToArray();

            await UpdateChargeOrderAsync(ids_refresh);
        }

        public async void HandleMenuRemoveSelectedCharges_Click(object sender, EventArgs e)
        {
            // ToList takes a snapshot of the selection before the grid filtering below can change
            // what GetRows returns.
            var selectedCharges = chargeGrid.GetRows().ToList();
            chargeGrid.FilterRows(x => selectedCharges.Contains(x));
            ApplyChargeFilters();

            var invoices = invoiceGrid.GetRows().ToList();
            foreach (var charge in selectedCharges)
            {
                // Each charge must belong to a loaded invoice, otherwise First throws. The Charges
                // list is replaced rather than edited in place. For example, an invoice with
                // charges [A, B] and A selected ends with [B].
                var invoice = invoices.First(x => x.Charges.Contains(charge));
                var charges = invoice.Charges.ToList();
                charges.RemoveAll(x => x == charge);
                invoice.Charges = charges;
            }

            // Only invoices left with no charges are collected, and the values are invoice ids.
            // For example, removing B from an invoice holding only [B] adds that invoice's id.
            var chargeIds = invoices.Where(x => x.Charges.Count == 0).Select(x => x.InvoiceId).ToList();
            invoiceGrid.FilterRows(x => chargeIds.Contains(x.InvoiceId));
            await UpdateChargeOrderAsync(chargeIds);
        }

        public async void HandleMenuEditAllChargesWaive_Click(object sender, EventArgs e)
        {
            // Any result other than OK cancels the handler before any status changes.
            if (DialogResult.OK != MessageDialogs.ShowMessage(
                    LIS.Properties.Resources.AlertWaivedcharges,
                    "", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.OKCancel, "",
                    this, SwitchState.Off)) return;

            await SetChargeStatusAsync(BillingChargeStatus.Waived);
        }

        public async void HandleMenuEditInvoiceCharges_Click(object sender, EventArgs e)
        {
            var selectedInvoices = invoiceGrid.GetRows().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The await sits inside the using block, so the editor is disposed only after the sync
            // finishes.
            using (var editor = new InvoiceChargeEditor(selectedInvoices))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(editor, this);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // Only the invoices selected when the handler started are synced, whatever
                // happened in the dialog.
                await SyncPatientsAsync(selectedInvoices.Select(x => x.InvoiceId), false, false);
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
