using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels.InternalComments;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using TypeComment = LIS.Express.Controls.ButtonComments.TypeComment;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        /// <summary>
        /// Bills the selected invoices of one bill-to type, as BillingTransactionsForm's adjust
        /// command does.
        /// </summary>
        private void OnAdjustItemClick(object sender, ItemClickEventArgs e)
        {
            List<TransactionSearchDTO> transactions = this.GetSelectedTransactions().ToList();
            if (!transactions.Any()
                || transactions.Any(x => x.Type != BillingTransactionType.Invoice)
                || transactions.Any(x => x.BillTo != transactions.First().BillTo))
            {
                return;
            }

            if (transactions.Any(x => x.InvoiceStatus.GetValueOrDefault() == BillingInvoiceStatus.Revised))
            {
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(273522), ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, null, Array.Empty<object>());
                return;
            }

            this.ApplySelection(transactions);
        }

        private async Task SaveTransactionAsync(TransactionSearchDTO transaction)
        {
            await BillingPromptAsync(transaction, BillingTransactionType.Receipt, false);
        }

        private async Task ValidateTransactionAsync(TransactionSearchDTO transaction)
        {
            await BillingPromptAsync(transaction, BillingTransactionType.Invoice, false);
        }

        /// <summary>
        /// Open the clients of the selected transactions
        /// </summary>
        private void ShowClientTransactions(object sender, ItemClickEventArgs e)
        {
            List<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            if (transactions.Any(x => x.BillTo != BillingType.Insurance))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273722), false, false, ParentFormState.Unlocked);
            var clients = new ClientIdsClosure();
            clients.Ids = transactions.Where(x => x.ClientId.HasValue).Select(x => x.ClientId.Value);
            using (var clientForm = new ClientEditForm(client => clients.Ids.Contains(client.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(clientForm, this);
            }
        }

        /// <summary>
        /// Open the patients of the selected transactions
        /// </summary>
        private void ShowPatientTransactions(object sender, ItemClickEventArgs e)
        {
            List<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            if (transactions.Any(x => x.BillTo == BillingType.Insurance))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273757), false, false, ParentFormState.Unlocked);
            IEnumerable<int> patientIds = transactions.Select(x => x.PatientId.Value);
            using (var patientForm = new PatientForm(patient => patientIds.Contains(patient.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
            }
        }

        /// <summary>
        /// Edits the report comments of the selected invoices (Comments item).
        /// </summary>
        private async void CloseItemClickAsync(object sender, ItemClickEventArgs e)
        {
            var update = new CommentContext();
            List<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            if (!transactions.Any())
            {
                return;
            }
            BillingType billTo = transactions.First().BillTo;
            List<int> orderIds = transactions.Where(x => x.OrderId.HasValue).Select(x => x.OrderId.Value).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);

            using (var dialog = new CommentDialog())
            {
                dialog.SetCommentType(TypeComment.TabComment);
                if (billTo != BillingType.Patient)
                {
                    LocationType location = billTo == BillingType.Client ? LocationType.Client : LocationType.Insurance;
                    dialog.LoadForLocation<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(location, ResourceStrings.GetString2(310034));
                    dialog.SetSelectedIds(orderIds);
                }

                dialog.ApplySort(ResourceStrings.GetString2(407531), ResourceStrings.GetString2(407562));

                string comments = string.Empty;
                if (transactions.Count == 1)
                {
                    var lookup = new LookupClosure();
                    lookup.Form = this;
                    lookup.InvoiceId = transactions.Single().Id;
                    comments = await Task.Run(new Func<string>(lookup.LoadReportComment)) ?? string.Empty;
                    dialog.SetFormattedTextByKey(ResourceStrings.GetString2(407562), comments);
                }

                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    dialog.ClearComments();
                    return;
                }

                update.ReportComments = dialog.GetTrimmedFormattedText(ResourceStrings.GetString2(407562));
                if (comments.Equals(update.ReportComments))
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407625), false, true, ParentFormState.Unlocked);
                update.InvoiceIds = transactions.Select(x => x.Id);
                using (update.Invoices = providerService.Create<InvoiceService>())
                {
                    await Task.Run(() => update.SaveReportComments());
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
