/*
 * Handles two toolbar actions on the insurance payment form. Rebill re-bills every invoice row in
 * the list and reprocesses those rows' orders in a modal orders form. It then narrows the list to
 * the re-billed rows, releases their invoice locks and clears the charge grid. Load data lets the
 * user pick transactions. It then either applies adjustments to the charge ids found for them or
 * asks what to do with the selected transactions that have no matching charge id. Each splash form
 * is shown for a slow step and closed before the next modal dialog appears.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.Domain.Data.Views.Billing;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.LIS.Environment;

    internal partial class PaymentInsuranceForm : ScannerForm
    {
        #region buttons and related methods

        private async void ActionButtonRebillClick(object sender, EventArgs e)
        {
            // When charges are outstanding, the user must confirm first, and answering No cancels
            // before any invoice service is created.
            if (HasOutstandingCharges() &&
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(411029), ReviewStage.Approved,
                    MessageBoxButtons.YesNo, "", this) == DialogResult.No)
                return;

            using (var invoiceOperations = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(150120), false, false, ParentFormState.Locked);

                // The row ids are read once, before the rebill, so the rebill, the later row
                // filter and the lock release all use the same set of ids.
                var paymentIds = InvoiceList.GetRowIds().ToArray();

                invoiceOperations.ReBillInvoices(paymentIds);

                SplashHelper.CloseSplash(true);

                var orderIds = InvoiceList.GetColumnValues<int>(ResourceStrings.GetString2(343386));

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

                // The splash closes only after the orders form has been built, so it covers the
                // asynchronous order processing but never sits over the modal dialog.
                using (var ordersForm = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.Ready, true))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(ordersForm, this);
                }

                // Keeps only the rows whose ids were part of this rebill.
                InvoiceList.FilterRows(payment => paymentIds.Contains(payment.Id));

                await ReleaseInvoiceLocksAsync(paymentIds);

                ChargeGrid.Clear();
            }
        }

        private async void ActionButtonLoadDataClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false,
                ParentFormState.Locked);

            // The picker lists only transactions with Type and BillTo both zero whose invoice
            // status is Invalidated or Submitted.
            Expression<Func<vwTransactions, bool>> expression = t => t.Type == 0 && (t.BillTo == 0) &&
                (t.InvoiceStatus == BillingInvoiceStatus.Invalidated || t.InvoiceStatus == BillingInvoiceStatus.Submitted);

            List<TransactionSearchDTO> transactions;

            using (var transactionsForm = new BillingTransactionsForm(true, expression, true, false,
                       BillingTransactionsForm.FormKinds.Off, false, null))
            {
                transactionsForm.SetDefaultMode();
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(transactionsForm, this);
                // The selection is read before the form is disposed at the end of the using block.
                transactions = transactionsForm.GetSelectedTransactions().ToList();
            }

            // Closing the picker without a selection ends the handler while no splash is open.
            if (!transactions.Any())
                return;

            var transactionIds = transactions.Select(t => t.Id).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false,
                ParentFormState.Locked);

            var candidateIds = await GetChargeIdsAsync(transactionIds);

            // The splash stays open across the await and is closed on both paths that follow.
            if (!candidateIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            SplashHelper.CloseSplash(true);

            // These are the selected transactions whose ids are absent from the returned charge
            // ids; for example, selecting 1, 2 and 3 with charge ids {1, 3} gives {2}.
            var onHoldIds = transactions.Where(t => !candidateIds.Contains(t.Id))
                .Select(t => t.Id).ToList();

            if (!onHoldIds.Any())
            {
                // When every selected id is among the charge ids, adjustments are applied to all
                // of them without a prompt.
                await ApplyAdjustmentsAsync(candidateIds);
                return;
            }

            var form = ParentForm;
            var result = MessageDialogs.ShowMessage(LIS.Properties.Resources.OneOrMoreHasOnHold,
                ResourceStrings.GetString2(308173), ResourceStrings.GetString2(411161),
                ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.AbortRetryIgnore, "",
                form, SwitchState.Off);

            // Abort opens the actions form limited to the left-out transactions, and Retry adjusts
            // the candidate ids minus those. Ignore matches no case, so nothing happens.
            switch (result)
            {
                case DialogResult.Abort:
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false,
                        false, ParentFormState.Locked);

                    using (var actionsForm = new TransactionActions(true, v => onHoldIds.Contains(v.Id), false))
                    {
                        actionsForm.SelectDefaultView();
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(actionsForm, this);
                    }

                    break;
                case DialogResult.Retry:
                    await ApplyAdjustmentsAsync(candidateIds.Except(onHoldIds));
                    break;
            }
        }

        #endregion buttons and related methods
    }
}
