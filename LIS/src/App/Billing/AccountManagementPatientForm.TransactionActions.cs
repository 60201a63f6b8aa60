/*
 * Runs the form's actions on the rows of transactionSource: documents, opening one transaction,
 * online payments, rebilling, and voiding invoices under one comment. Long actions show a locked
 * splash, then await either a form factory or a service call on a worker thread. The splash is
 * closed just before a tracked modal dialog is shown. ReBillContext and CommentBatch carry rows or
 * ids captured on the UI thread into the Task.Run work. Opening, rebilling and voiding then rerun
 * AccountManagementPatientForm_Load to refresh the form.
 */
using System;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class AccountManagementPatientForm : ScannerForm
    {
        /// <summary>
        /// State of one rebill: the selected transactions whose invoices are rebilled.
        /// </summary>
        private sealed class ReBillContext
        {
            public List<AccountManagementPatientTransactionsDTO> SelectedTransactions;

            /// <summary>
            /// Creates an InvoicePatientServices through the provider service, disposed when the
            /// block ends, and returns what ReBillInvoices gives for the ids of
            /// SelectedTransactions. SelectedTransactions must be assigned before this is called.
            /// </summary>
            internal List<int> ReBillSelectedInvoices()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    return service.ReBillInvoices(SelectedTransactions.Select(t => t.Id));
                }
            }
        }

        /// <summary>
        /// State of one void: the invoices to void and the reason comment shared by all of them.
        /// </summary>
        private sealed class CommentBatch
        {
            public InternalCommentDTO VoidComment;
            public List<int> InvoiceIds;

            /// <summary>
            /// Sends every id in InvoiceIds to VoidInvoices in a single call, all with the same
            /// VoidComment, so both fields must be set first.
            /// </summary>
            internal void VoidSelectedInvoices()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    service.VoidInvoices(InvoiceIds, VoidComment);
                }
            }
        }

        private async void SelectTransactionDocuments()
        {
            // All row ids are passed, in the order the source returns them.
            var transactionIds = transactionSource.GetRowIds().ToList();
            await ExpressDocumentHelper.SelectTransactionDocuments(this, transactionIds);
        }

        private async void OpenSelectedTransaction()
        {
            // Returning before the splash is shown means an empty selection leaves no splash open.
            if (!transactionSource.GetRowIds().Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Only the first row's type decides the dialog. For example, rows of types 0 and 3
            // open the invoice form for the first row's id.
            var transactions = transactionSource.GetRows().Select(d => (d.TransactionType)).First();

            // For type 0, the splash stays up while InvoiceForm3.ConfirmAsync builds the form and
            // is closed only once it is ready.
            if (transactions == 0)
            {
                using (var form = await InvoiceForm3.ConfirmAsync(transactionSource.GetRowIds().First()))
                {
                    SplashHelper.CloseSplash(true);
                    var result = WinFormsHelpers.ShowDialogTracked(form, this);
                }
            }
            else if (transactions == (BillingTransactionType)3)
            {
                this.ShowPaymentDialog();
            }
            else
            {
                using (var paymentForm = new PaymentPostingForm(transactionSource.GetRowIds().First(), false))
                {
                    SplashHelper.CloseSplash(true);
                    var result = WinFormsHelpers.ShowDialogTracked(paymentForm, this);
                }
            }

            // Reloading after the dialog closes picks up any changes made in it.
            this.AccountManagementPatientForm_Load(this, EventArgs.Empty);
        }

        private async void ProcessOnlinePayments()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401470), false, false, ParentFormState.Locked);
            // Unlike opening a transaction, every selected id is handed to the payment form at
            // once.
            using (var paymentForm = await PaymentPostingForm.ProcessOnlinePaymentsAsync(transactionSource.GetRowIds(), false, null))
            {
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(paymentForm, this);
            }
        }

        private async void ReBillSelectedTransactions()
        {
            var context = new ReBillContext();
            context.SelectedTransactions = transactionSource.GetRows().ToList();
            // With no rows, neither the splash nor the service is touched.
            if (!context.SelectedTransactions.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The rebill runs off the UI thread. The ids it returns, not the row ids, are what the
            // orders form processes.
            var selectedIds = await Task.Run(() => context.ReBillSelectedInvoices());
            using (var ordersForm = await BillingOrdersForm.ProcessOrdersAsync(selectedIds, (BillingStatus)127, true))
            {
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(ordersForm, this);
                // The reload runs inside the using block, before the orders form is disposed.
                this.AccountManagementPatientForm_Load(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Asks the user for comment text, then voids the invoices of all selected rows with that
        /// text attached.
        /// </summary>
        private async void AddCommentToSelectedTransactions()
        {
            var batch = new CommentBatch();
            var transactions = transactionSource.GetRows().ToList();
            if (!transactions.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);
            string commentText;
            using (var commentDialog = new CommentDialog())
            {
                commentDialog.Text = ResourceStrings.GetString2(401311);
                commentDialog.SetCommentType(TypeComment.Comment);
                commentDialog.SetFormattedText(ResourceStrings.GetString2(401352));
                SplashHelper.CloseSplash(true);
                // Cancelling returns before any void or reload; the splash was already closed on
                // the line above.
                if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
                {
                    return;
                }

                commentText = commentDialog.GetFormattedText();
            }

            // This one comment, stamped with the current time and user, is shared by every invoice
            // in the batch.
            batch.VoidComment = new InternalCommentDTO
            {
                Origin = (LocationType)30,
                Date = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                Text = commentText
            };
            // Each row is mapped to its id through DelegateCache's GetTransactionId, keeping row
            // order.
            batch.InvoiceIds = transactions.Select(DelegateCache.Instance.GetTransactionId).ToList();
            if (batch.InvoiceIds.Any())
            {
                await Task.Run(batch.VoidSelectedInvoices);
            }

            SplashHelper.CloseSplash(true);
            // Reloading shows the voided invoices once the background call has finished.
            this.AccountManagementPatientForm_Load(this, EventArgs.Empty);
        }
    }
}
