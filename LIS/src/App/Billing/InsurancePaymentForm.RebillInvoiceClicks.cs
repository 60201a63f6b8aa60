/*
 * Two click handlers on the insurance payment form send invoices back through billing. The rebill
 * handler may ask for confirmation first. It then rebills the invoices listed in
 * invoiceTransactions, reprocesses their orders in Billing status, shows the result, and removes
 * those rows. The bill-and-rebill handler lets the user pick rejected or billed transactions and
 * applies remark codes to them, asking first what to do when any are on hold. Both handlers show a
 * locked splash around slow steps and close it before each dialog opens.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        private async void cmdRebillInvoice_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when HasChargesToAdjust is true, and a No answer
            // returns before any service is created or splash is shown.
            if (HasChargesToAdjust() &&
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(411029),
                                           ReviewStage.Approved,
                                           MessageBoxButtons.YesNo,
                                           "",
                                           this) == DialogResult.No)
                return;

            // The using declaration disposes the service when the handler ends, after the awaited
            // order processing.
            using var invoiceInsuranceServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(150120), false, false, ParentFormState.Locked);

            // The rows are copied to an array so that the same set drives both the rebill call and
            // the later row filter.
            var selectedInvoices = invoiceTransactions.GetRows().ToArray();

            var rebilledInvoices = invoiceInsuranceServices.ReBillInvoices(selectedInvoices.Select(invoice => invoice.InvoiceId));

            SplashHelper.CloseSplash(true);

            // The order ids are read from a grid column whose name comes from a resource string.
            IEnumerable<int> orderIds = invoiceTransactions.GetColumnValues<int>(ResourceStrings.GetString2(343386));

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

            // The awaited call returns a form, which is shown and then disposed by the using
            // block.
            using (var result = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.Billing, true))
            {
                // The splash is closed before the modal result dialog opens, so it does not sit
                // over that dialog.
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(result, this);
            }

            // Remove the rebilled transactions from the payment list.
            invoiceTransactions.FilterRows(pendingPayment => selectedInvoices.Contains(pendingPayment));
            chargeGrid.Clear();
        }

        private async void cmdBillAndRebill_Click(object sender, EventArgs e)
        {
            // This splash has no message text and covers only the time taken to build the
            // transaction dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Only transactions with Type 0 and BillTo 0 whose invoice status is Rejected or
            // Billed are offered.
            Expression<Func<vwTransactions, bool>> filter = x => x.Type == 0 && x.BillTo == 0 &&
                                                                 (x.InvoiceStatus == BillingInvoiceStatus.Rejected ||
                                                                  x.InvoiceStatus == BillingInvoiceStatus.Billed);

            List<TransactionSearchDTO> pendingTransaction;

            using (var pendingTransactionsDialog = new BillingTransactionsForm(true, filter, true, false, BillingTransactionsForm.FormKinds.Off, false, null))
            {
                pendingTransactionsDialog.SetDefaultMode();
                SplashHelper.CloseSplash(true);

                var result = WinFormsHelpers.ShowDialogTracked(pendingTransactionsDialog, this);
                // The selection is read whatever the dialog result was, and it is copied into a
                // list before the dialog is disposed.
                pendingTransaction = pendingTransactionsDialog.GetSelectedTransactions().ToList();
            }

            if (!pendingTransaction.Any())
                return;

            var items = pendingTransaction.Select(x => x.Id).ToList();
            var onHoldItems = pendingTransaction.Where(x => x.OnHold).Select(x => x.Id).ToList();

            // When nothing is on hold, remark codes are applied to every selected id without
            // asking.
            if (!onHoldItems.Any())
            {
                await ApplyRemarkCodesAsync(items);
            }
            else
            {
                var parentForm = this.ParentForm;
                // Abort and Retry are handled below, while Ignore matches no case and does
                // nothing.
                var onHoldDialogResult = MessageDialogs.ShowMessage(Resources.OneOrMoreHasOnHold,
                                                                    ResourceStrings.GetString2(308173),
                                                                    ResourceStrings.GetString2(411161),
                                                                    ResourceStrings.GetString2(106295),
                                                                    ReviewStage.Approved,
                                                                    MessageBoxButtons.AbortRetryIgnore,
                                                                    "",
                                                                    parentForm,
                                                                    SwitchState.Off);

                switch (onHoldDialogResult)
                {
                    case DialogResult.Abort:
                        //if yes. re-process with on-hold
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                        // Abort opens TransactionActions limited to the on-hold ids, and no remark
                        // codes are applied in this branch.
                        Expression<Func<vwTransactions, bool>> expression = x => onHoldItems.Contains(x.Id);
                        using (var expressionDialog = new TransactionActions(true,
                                                                             expression,
                                                                             false))
                        {
                            expressionDialog.SelectDefaultView();
                            SplashHelper.CloseSplash(true);

                            WinFormsHelpers.ShowDialogTracked(expressionDialog, this);
                        }
                        break;
                    case DialogResult.Retry: //if no, re-process excluding on-hold
                        // Retry skips the on-hold ids: for selected ids 1, 2 and 3 with 2 on hold,
                        // codes are applied to 1 and 3.
                        await ApplyRemarkCodesAsync(items.Except(onHoldItems));
                        break;
                }
            }
        }
    }
}
