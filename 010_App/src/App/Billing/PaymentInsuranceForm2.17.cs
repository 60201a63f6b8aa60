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
        /// Posts the payments in the grid to their charges. Payments that still need
        /// validation are validated and totalled first, then the charges are created and
        /// shown, and the posted rows are removed from the grid.
        /// </summary>
        private async void buttonPostInsurancePayments_Click(object sender, EventArgs e)
        {
            var allPayments = insurancePayments.GetVisibleRows()
                .ToList();
            // Payments with insurance lines but no assignment. These are posted as they stand when
            // no assigned payment exists.
            var selected = allPayments
                .Where(p => p.PaymentInsurances.Any() && p.AssignedTo.IsNot())
                .ToList();
            var selectedPayments = allPayments
                .Where(p => p.PaymentInsurances.Any() && p.AssignedTo.Is())
                .ToList();

            // Ensure that there is at least one payment to post.
            if (selected.Any() == false && selectedPayments.Any() == false) return;

            // This prompt appears when any payment in the grid has a posting file, even one that
            // is not being posted.
            if (allPayments.Any(p => p.PostingFile is not null))
            {
                // Confirm results of the post.
                if (MessageDialogs.ShowMessage(
                    LIS.Properties.Resources.PaymentNotPosted,
                    ReviewStage.Draft,
                    MessageBoxButtons.YesNo,
                    "",
                    this) == DialogResult.No) return;
            }

            // Validate the payments that are to be posted.
            if (selectedPayments.Any())
            {
                // The splash is closed before posting starts. An exception in validation or
                // totalling leaves it open, because no try/finally surrounds these calls.
                SplashHelper.ShowSplashForm(
                    this,
                    true, true,
                    ResourceStrings.GetString2(14725),
                    null,
                    false, false,
                    ParentFormState.Unlocked);
                await UpdatePaymentsAsync(selectedPayments);
                await ComputeChargeTotalsAsync(selectedPayments);
                // Only the validated payments are posted from here on, so the unassigned payments
                // found above are dropped whenever any assigned payment exists.
                selected = selectedPayments;
                SplashHelper.CloseSplash(true);
            }

            // Start process of posting.
            var orderIds = selected
                .Select(p => p.Id)
                .ToList();
            SplashHelper.ShowSplashForm(
                    this,
                    true, true,
                    ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(410528),
                    false, false,
                    ParentFormState.Unlocked);
            using (var form = await InvoiceForm.CreateForChargesAsync(orderIds, false))
            {
                // The splash is closed only after the charges form has been created, so it covers
                // the whole creation call.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }

            // Remove posted payments from grid.
            insurancePayments.FilterRows(p => orderIds.Contains(p.Id));

            // These are the same ids as orderIds, taken again from the same list.
            var invoicesIds = selected
                .Select(p => p.Id)
                .ToList();
            await RunGridUpdateAsync(invoicesIds);
            chargesGrid2.Clear();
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

            await ProcessPaymentsAsync();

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
                ((InvoiceServices)invoiceServices).ReBillInvoices(chargeIdSet);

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

        private async void PaymentInsuranceForm2_Load(object sender, EventArgs e)
        {
            // Payments are processed on load, so the grid is already processed before either
            // button can be used.
            await ProcessPaymentsAsync();
        }
    }
}
