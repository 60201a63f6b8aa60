/*
 * Handles two grid actions: opening the insurance invoice editor for a selected transaction, and
 * putting a valid selection back on primary hold. The hold handler checks the selection, shows a
 * splash, and re-bills on a background task chosen by the first transaction's bill-to type. It
 * then passes the returned transaction IDs to the orders form with the PrimaryHold status. Each
 * path closes the splash before any modal dialog opens.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using System.Linq;
using DevExpress.XtraSplashScreen;

#endregion

namespace App.Billing
{
    /// <summary>
    /// Billing transactions form.
    /// </summary>
    internal partial class BillingTransactionsForm : GridForm
    {
        #region Private Methods

        /// <summary>
        /// Open the insurance invoice editor for the selected transaction.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private async void HandleEditInsuranceInvoice(object sender, EventArgs e)
        {
            // First() throws when nothing is selected, and only the first selected transaction's
            // invoice is opened.
            var invoiceId = GetSelectedTransactions().ToList().Select(s => s.InvoiceId).First();

            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // The splash stays up while the editor loads. The using block disposes the form once
            // the dialog closes.
            using (var form = await EditInsuranceInvoiceForm.CreateAsync(invoiceId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        /// <summary>
        /// Handle the primary billing hold.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private async void HandlePrimaryBillingHold(object sender, EventArgs e)
        {
            var selectedTransactions = GetSelectedTransactions().ToList();

            // Nothing happens if the selection is empty, or any transaction is below
            // BillMethodSend, has no date or has no bill number, or the bill-to types differ, or
            // more than one ByGroup transaction is selected. For example, two PerPatient
            // transactions with bill numbers pass, but two ByGroup ones return here.
            if (!selectedTransactions.Any()
                || selectedTransactions.Any(a => a.BillingStatus < (short)BillingStatus.BillMethodSend
                                                 || a.Date.Date == DateTime.MinValue.Date
                                                 || string.IsNullOrEmpty(a.BillNumber))
                || selectedTransactions.Any(a => a.BillTo != selectedTransactions.First().BillTo)
                || (selectedTransactions.Count > 1
                    && selectedTransactions.First().BillTo == BillingType.ByGroup))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401268), false, false, ParentFormState.Unlocked);

            var transactionIds = new List<int>();
            var invoiceIds = selectedTransactions.Select(s => s.Id).ToList();

            // An unmatched bill-to type leaves the list empty, so only the splash is closed below.
            switch (selectedTransactions.First().BillTo)
            {
                case BillingType.PerPatient:
                    // Task.Run keeps the UI thread responsive while the re-bill runs.
                    transactionIds = await Task.Run(() => new ProcessingContext { View = this, InvoiceIds = invoiceIds }.ReBillInsuranceInvoices());
                    break;
                case BillingType.ByGroup:
                    transactionIds = await Task.Run(() => new ProcessingContext { View = this, InvoiceIds = invoiceIds }.ReBillClientInvoices());
                    break;
                case BillingType.PrimaryClient:
                    transactionIds = await Task.Run(() => new ProcessingContext { View = this, InvoiceIds = invoiceIds }.ReBillPatientInvoices());
                    break;
                default:
                    break;
            }

            if (transactionIds.Any())
            {
                using (var form = await BillingOrdersForm.ProcessOrdersAsync(transactionIds, BillingStatus.PrimaryHold, true))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, this);
                    // Runs only after the orders dialog has closed.
                    ResetSettings();
                }
            }
            else
            {
                SplashHelper.CloseSplash(true);
            }
        }

        #endregion
    }
}
