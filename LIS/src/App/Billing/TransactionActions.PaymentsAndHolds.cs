/*
 * Opens billing dialogs and clears holds for transactions picked in the grid. Each payment or
 * invoice flow shows a splash while a form loads asynchronously, closes the splash, shows the form
 * modally and disposes it when the dialog returns. Hold removal asks for confirmation first and
 * runs the service call off the UI thread. Handlers that change data refresh the grid cache
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class TransactionActions : GridForm
    {
        private async void OpenPaymentsForBillTo(IEnumerable<TransactionSearchDTO> transactions)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401470), false, false, ParentFormState.Unlocked);

            // Materialized once so the same id list goes to whichever form is opened.
            var transactionIds = transactions.Select(xe => xe.Id)
                .ToList();

            // Only the first transaction's bill-to type picks the form, and an empty sequence
            // makes First throw. Client and any other type open no form here.
            switch (transactions.First().BillTo)
            {
                case BillingType.Client:
                    break;
                case BillingType.Insurance:
                    using (var postingForm = await PaymentPostingForm.ProcessOnlinePaymentsAsync(transactionIds, false, null))
                    {
                        // The splash is closed only after the form has loaded and before the modal
                        // dialog blocks.
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(postingForm, this);
                    }

                    break;
                case BillingType.Patient:
                    using (var entryForm = await PaymentEntryForm.OpenForInvoicesAsync(transactionIds, false, null))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(entryForm, this);
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Patient-responsible transactions get the form from InvoiceForm.CreateAsync and all
        /// others the one from InvoiceForm3.ConfirmAsync. This method closes a splash but never
        /// opens one.
        /// </summary>
        private async void OpenInvoice(TransactionSearchDTO transaction)
        {
            if (transaction.PatientResponsability)
            {
                using (var invoiceForm = await InvoiceForm.CreateAsync(transaction.Id))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
                }

                return;
            }

            using (var invoiceForm = await InvoiceForm3.ConfirmAsync(transaction.Id))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
            }
        }

        private async void RemoveHoldsClick(object sender, EventArgs e)
        {
            // Answering No leaves the holds unchanged and shows no splash.
            if (MessageDialogs.ShowMessage(LIS.Properties.Resources.TransactionOnHoldRemovePaymentsAlert, ReviewStage.Approved, MessageBoxButtons.YesNo, "", this) ==
                DialogResult.No)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Only the projection is deferred, so the ids are read when the service enumerates
            // them inside Task.Run.
            var transactionIds =
                this.GetSelectedTransactions().Select(xe => xe.Id);

            using (var transactionService = this.providerService.Create<TransactionService>())
            {
                // The service is disposed only after the awaited call finishes.
                await Task.Run(() => transactionService.RemoveTransactionOnHold(transactionIds));
            }

            // Refreshed after the service call so the grid reflects the removed holds.
            this.reportGrid.RefreshCache();
            SplashHelper.CloseSplash(true);
        }

        private async void AddPaymentsClick(object sender, EventArgs e)
        {
            // Marks the grid item with this resource label unavailable; this handler never sets it
            // back.
            this.Grid.ApplyItemAvailability(
                false,
                new[] { ResourceStrings.GetString2(274272) });

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var paymentForm = await PaymentInsuranceForm2.LoadChargesAsync(
                       this.GetSelectedTransactions().Select(xe => xe.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(paymentForm, this);
            }

            // Runs after the payment dialog closes so posted changes show in the grid.
            this.reportGrid.RefreshCache();
        }
    }
}
