/*
 * Edits report comments for the selected billing transactions and attaches documents to them, each
 * through a modal dialog on this grid form. Both methods read the grid selection first and show a
 * splash form while the dialog loads, closing it before the dialog opens. Each saves through a
 * service created from providerService that a using block disposes once the save returns. The
 * comment text is prefilled only for a single transaction, and the save is skipped when the text
 * is unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels.InternalComments;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using TypeComment = LIS.Express.Controls.ButtonComments.TypeComment;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        private async void EditReportComments()
        {
            var update = new ReportCommentUpdate();
            List<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            // The bill-to type of the first selected transaction decides the comment location for
            // the whole selection.
            BillingType billTo = transactions.Select(DelegateCache.Instance.GetBillToForSummary).First();
            List<int> orderIds = transactions
                .Where(DelegateCache.Instance.HasOrderId)
                .Select(DelegateCache.Instance.GetOrderId)
                .ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);

            using (var dialog = new CommentDialog())
            {
                dialog.SetCommentType(TypeComment.TabComment);

                // Patient bill-to loads no location comments and preselects no orders. Client maps
                // to the Client location, and every other type maps to Insurance.
                if (billTo != BillingType.Patient)
                {
                    LocationType location;
                    switch (billTo)
                    {
                        case BillingType.Client:
                            location = LocationType.Client;
                            break;
                        default:
                            location = LocationType.Insurance;
                            break;
                    }

                    dialog.LoadForLocation<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(location, ResourceStrings.GetString2(310034));
                    dialog.SetSelectedIds(orderIds);
                }

                dialog.ApplySort(ResourceStrings.GetString2(407531), ResourceStrings.GetString2(407562));

                string comments = string.Empty;
                // Only a single selection gets the formatted receipt as starting text; a null
                // result becomes empty so the Equals check below always has a string.
                if (transactions.Count == 1)
                {
                    int transactionId = transactions.Select(DelegateCache.Instance.GetOrderTransactionId).Single();
                    comments = await FormatReceiptAsync(transactionId) ?? string.Empty;
                    dialog.SetFormattedTextByKey(ResourceStrings.GetString2(407562), comments);
                }

                SplashHelper.CloseSplash(true);

                // A cancelled dialog clears its comments and saves nothing.
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    dialog.ClearComments();
                    return;
                }

                update.Comments = dialog.GetTrimmedFormattedText(ResourceStrings.GetString2(407562));
                // With several transactions the baseline is empty, so a dialog left blank also
                // skips the save.
                if (comments.Equals(update.Comments))
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407625), false, true, ParentFormState.Unlocked);
                // This Select is lazy, so the ids are read from transactions only when
                // SaveReportComments enumerates them.
                update.InvoiceIds = transactions.Select(DelegateCache.Instance.GetOrderLinkedId);

                // InvoiceLogic is disposed only after the background save completes, because the
                // await sits inside the using block.
                using (update.InvoiceLogic = providerService.Create<InvoiceService>())
                {
                    await Task.Run(() => update.SaveReportComments());
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void AttachDocuments()
        {
            var loader = new TransactionDocumentLoader();
            loader.Transactions = GetSelectedTransactions().ToList();
            // An empty selection returns before any service is created.
            if (!loader.Transactions.Any())
            {
                return;
            }

            bool hasSingleTransaction = loader.Transactions.Count() == 1;

            using (loader.Service = providerService.Create<TransactionService>())
            {
                // Existing document ids are loaded only for one transaction; with several, the
                // picker starts empty.
                IEnumerable<int> documentIds = hasSingleTransaction
                    ? await Task.Run(() => loader.GetDocumentIds())
                    : Enumerable.Empty<int>();

                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Unlocked);

                using (var picker = new DocumentPickerForm())
                {
                    await picker.LoadDataByIds(documentIds);
                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(picker, ParentForm);
                    // The result is read from picker.DialogResult rather than from the
                    // ShowDialogTracked return value.
                    if (picker.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    // ToList copies the picked ids while the picker still exists, since it is
                    // disposed at the end of this block.
                    documentIds = picker.GetAllPickerIds().ToList();
                }

                // One transaction goes through UpdateDocumentFromTransaction with its own Id.
                // Several go through AddDocumentToTransaction with the id from each selected
                // transaction.
                if (hasSingleTransaction)
                {
                    loader.Service.UpdateDocumentFromTransaction(documentIds.ToList(), loader.Transactions.First().Id);
                }
                else
                {
                    loader.Service.AddDocumentToTransaction(documentIds.ToList(), loader.Transactions.Select(DelegateCache.Instance.GetTransactionIdForList).ToList());
                }
            }
        }
    }
}
