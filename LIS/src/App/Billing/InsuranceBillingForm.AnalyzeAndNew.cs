/*
 * Keeps the insurance billing grid and the stored charges in step. analyze takes the row ids of
 * the invoice grid, applies the additional fee to them, then processes the same invoices. The New
 * button opens an order requisition for the one visible invoice and marks that invoice Received
 * when the dialog returns OK. FormDataStateUpdated saves the visible charge rows only when a
 * charge or invoice checksum no longer matches. After saving, it recomputes both checksums and
 * sets Updated.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        private async void analyze()
        {
            // The ids are read once, and the same list goes to both awaited calls. Each call
            // finishes before the next starts, so the fee is applied before processing begins.
            List<int> ints = invoiceInsurances.GetRowIds().ToList();
            await OrderFeeWorkflow.ApplyAdditionalFeeAsync(ints, this);
            await ProcessInvoicesAsync(ints);
        }

        private async void btnNew_Click(object sender, EventArgs e)
        {
            // Single throws unless exactly one invoice row is visible.
            InvoiceInsuranceDTO invoiceInsuranceDTO = invoiceInsurances.GetVisibleRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);
            using (OrderRequisitionForm2 orderForm = new OrderRequisitionForm2())
            {
                // The splash covers only the construction of the order form. It closes before the
                // form is shown, so it does not sit over the dialog.
                SplashHelper.CloseSplash(true);
                await orderForm.ShowOrder(this, OrderEditSource.Invoice, invoiceInsuranceDTO.Id, true);
                if (orderForm.DialogResult == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                    // Only the in-memory row changes here. RefreshView then redraws the grid so
                    // the new status appears.
                    invoiceInsuranceDTO.JobStatus = OrderRequisitionStatus.Received;
                    invoiceInsurances.RefreshView();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void FormDataStateUpdated()
        {
            // When both checksums match, the method does nothing.
            if (HasChargeChecksumMismatch() || HasInvoiceChecksumMismatch())
            {
                // Refresh stays disabled while the saves run and is turned back on below.
                refreshButton.Enabled = false;
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, true, ParentFormState.Unlocked);
                // Distinct keeps one id per order. For example, invoices on orders 5, 5 and 7 give
                // [5, 7].
                List<int> analysesChargesInOrder = invoiceInsurances.GetVisibleRows().Select(invoice => invoice.OrderId).Distinct().ToList();
                List<ChargeInsuranceDTO> existingCharges = chargeInsurances.GetVisibleRows().ToList();
                var chargeUpdate = new InvoiceChargeUpdateAction { OrderIds = analysesChargesInOrder, Charges = existingCharges };
                await Task.Run(delegate
                {
                    // The charge rows of the invoices' orders are saved first; charges of those
                    // orders that are no longer listed are removed.
                    chargeUpdate.UpdateInvoiceCharges();
                });
                // The modifiers and diagnoses carried on the charges are saved after the charge
                // rows, so these tasks run one after another.
                await Task.Run(delegate
                {
                    chargeUpdate.UpdateModifierCharges();
                });
                await Task.Run(delegate
                {
                    chargeUpdate.UpdateDiagnosisCharges();
                });
                List<InvoiceInsuranceDTO> invoices = invoiceInsurances.GetVisibleRows().ToList<InvoiceInsuranceDTO>();
                // The checksums are taken again from the current rows, so the next call sees no
                // mismatch until the data changes.
                UpdateChargeChecksums(invoices);
                UpdateInvoiceChecksums(invoices);
                Updated = true;
                refreshButton.Enabled = true;
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
