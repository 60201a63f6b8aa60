using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        /// <summary>
        /// Posts the selected payments to their charges: LoadRowsAsync saves them (asking first
        /// about patient-responsibility rows), removes the posted rows and resets the form.
        /// </summary>
        private async void buttonPostInsurancePayments_Click(object sender, EventArgs e)
        {
            await LoadRowsAsync();
        }

        /// <summary>
        /// Processes the payments in the grid, re-bills their invoices and opens the
        /// resulting orders, then removes the re-billed rows from the grid.
        /// </summary>
        private async void buttonRePostInsurancePayments_Click(object sender, EventArgs e)
        {
            // A Yes/No prompt appears only when charge amounts are already entered. Answering No
            // cancels the whole re-post.
            if (HasChargeAmounts())
            {
                if (MessageDialogs.ShowMessage(
                        ResourceStrings.GetString2(410567),
                        ReviewStage.Approved,
                        MessageBoxButtons.YesNo,
                        "",
                        this) == DialogResult.No) return;
            }

            // Get all invoices.
            var payments = insurancePayments.GetVisibleRows()
                .ToList();
            var invoiceIds = payments.Select(x => x.Id).ToList();
            // Holds the same ids as invoiceIds. Both are captured before processing, so rows that
            // change during processing are still re-billed and removed.
            var chargeIdSet = payments
                .Select(p => p.Id)
                .ToList();

            using (var invoiceServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>())
            {
                SplashHelper.ShowSplashForm(
                    this,
                    true, true,
                    ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(150120),
                    false, false,
                    ParentFormState.Unlocked);

                // Re-Bill invoices with original charges.
                invoiceServices.ReBillInvoices(chargeIdSet);

                // The same splash is reused for order processing, and only its text is updated.
                SplashHelper.SetDescription(ResourceStrings.GetString2(391095));
                using (var form = await BillingOrdersForm.ProcessOrdersAsync(invoiceIds, BillingStatus.ReBilled, true))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, this);
                }

                // Remove current invoices from grid.
                insurancePayments.FilterRows(p => chargeIdSet.Contains(p.Id));

                await RunGridUpdateAsync(chargeIdSet);
                chargesGrid2.Clear();
            }
        }
    }
}
