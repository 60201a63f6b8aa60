/*
 * Three menu handlers on the billing controller act on the transactions returned by
 * GetTransactions. Each reads the selection and runs its lookups through a service created from
 * providerService, which is disposed when the handler ends. Slow lookups run off the UI thread
 * with Task.Run while a splash form is shown. Each handler then opens a modal form tracked against
 * this control or its parent. Adding cases shows the first transaction's cases, linking cases
 * writes the user's choice back, and editing opens the charge order form for the first
 * transaction's order.
 */
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using Properties = LIS.Properties;

namespace App.Billing
{
    internal partial class BillingController
    {

        /// <summary>
        ///     Opens <see cref="BillingTransactionsForm" /> as a dialog, filtered by the cases of the selected transaction.
        /// </summary>
        private async void mnuAddCases_Click(object sender, EventArgs args)
        {
            // Only the first selected transaction is used; with none selected the handler returns
            // before any splash is shown.
            var transactionSearchDTO = GetTransactions().FirstOrDefault();
            if (transactionSearchDTO != null)
            {
                SplashHelper.ShowSplashForm(this, true, 
                                                        message: Properties.Resources.PleaseWait, 
                                                        tag: Properties.Resources.SearchingCasesText);
            }
            else
            {
                return;
            }

            using var transactionService = providerService.Create<TransactionService>();

            // The IDs are turned into a list inside the task, so the query runs on a thread-pool
            // thread rather than the UI thread.
            var casesIdList = await Task.Run(() => transactionService.GetTransactionCases(transactionSearchDTO.Id).Select(c => c.Id).ToList());
            // With no cases the splash opened above must be closed here, or it would stay on
            // screen after the early return.
            if (casesIdList.Any() == false)
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // The filter captures the ID list and keeps only vwTransactions rows whose Id is in
            // it.
            Expression<Func<vwTransactions, bool>> filter = c => casesIdList.Contains(c.Id);

            using var frm = new BillingTransactionsForm(true, filter, false, false, BillingTransactionsForm.FormKinds.Off, false, null); // the form underneath is vwTransactions
            // The splash closes after the form is built but before the modal dialog opens.
            SplashHelper.CloseSplash(true);
            var dr = WinFormsHelpers.ShowDialogTracked(frm, this);
        }

        /// <summary>
        ///     Opens <see cref="CaseGridForm" /> as a dialog to choose the cases linked to the selected transactions.
        /// </summary>
        private async void mnuLinkCases_Click(object sender, EventArgs args)
        {
            var transactions = GetTransactions().ToList();
            if (!transactions.Any())
            {
                return;
            }

            // With one transaction, its current cases are preselected and the result replaces
            // them; with several, the grid starts empty and the chosen cases are added to every
            // selected transaction.
            var hasSingleTransaction = transactions.Count() == 1;
            using var transactionService = providerService.Create<TransactionService>();

            var caseIds = hasSingleTransaction
                ? await Task.Run(() => transactionService.GetTransactionCases(transactions.First().Id).Select(c => c.Id))
                : Enumerable.Empty<int>();

            // This splash is parented to ParentForm, while the other handlers use this control.
            SplashHelper.ShowSplashForm(ParentForm, true,
                                                    message: Properties.Resources.PleaseWait,
                                                    tag: ResourceStrings.GetString2(209842));

            using (var frm = await CaseGridForm.CreateAsync(caseIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frm, ParentForm);
                // Cancelling leaves the links unchanged, and returning inside the using block
                // still disposes the form.
                if (frm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                // The selection is copied to a list before the form is disposed at the end of the
                // using block.
                caseIds = frm.GetCaseIds().ToList();
            }

            if (hasSingleTransaction)
            {
                // These updates run synchronously on the UI thread, unlike the lookups above.
                transactionService.UpdateCasesFromTransaction(caseIds.ToList(), transactions.First().Id);
            }
            else
            {
                transactionService.AddCasesToTransaction(caseIds.ToList(), transactions.Select(t => t.Id).ToList());
            }
        }

        /// <summary>
        ///     Opens <see cref="ChargeOrderForm" /> as a dialog to edit the order of the selected
        ///     <see cref="TransactionSearchDTO" />.
        /// </summary>
        private async void mnuEditTransactions_Click(object sender, EventArgs args)
        {
            var transactionSearchDTO = GetTransactions().FirstOrDefault();

            // The order number must be non-empty and differ from both placeholder texts for empty
            // invoice and payment fields; otherwise the handler does nothing.
            if (transactionSearchDTO != null &&
                  !string.IsNullOrEmpty(transactionSearchDTO.Order) &&
                  !transactionSearchDTO.Order.Equals(Properties.Resources.EmptyInvoiceFieldText) &&
                  !transactionSearchDTO.Order.Equals(Properties.Resources.EmptyPaymentFieldText))
            {
                SplashHelper.ShowSplashForm(this, true, 
                                                        message: Properties.Resources.PleaseWait, 
                                                        tag: Properties.Resources.SearchingCasesText);
            }
            else
            {
                return;
            }

            using var caseService = providerService.Create<OrderService>();

            var caseId = await Task.Run(() => caseService.GetCaseIdByOrderNo(transactionSearchDTO.Order));
            SplashHelper.CloseSplash(true);

            // A case ID of 0 is treated as no match and ends the handler without a message.
            if (caseId == 0)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true,
                                                    message: Properties.Resources.PleaseWait,
                                                    tag: null);

            using var frm = await ChargeOrderForm.CreateAsync(caseId, true);

            var dr = WinFormsHelpers.ShowDialogTracked(frm, this);
            SplashHelper.CloseSplash(true);
            // When the form reports unsaved changes, the controller's validation is reset.
            if (frm.HasUnsavedChanges)
            {
                ResetValidation();
            }
        }
    }
}
