/*
 * Lets the user void the selected billing transactions with one shared internal comment, and opens
 * the billing or account screen for a single transaction based on who it is billed to. Each
 * handler shows a splash form first and closes it just before a modal dialog appears, so the
 * splash covers only the loading work. Service calls run in Task.Run on a thread-pool thread while
 * the form awaits them. Each service is created from providerService and disposed when its using
 * block ends.
 */
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing {
    internal partial class TransactionActions : GridForm {
        /// <summary>
        /// Declared async void, so no caller can await it or catch its exceptions.
        /// </summary>
        private async void AddComment ( ) {
            var selectedTransactions = this.GetSelectedTransactions().ToList();
            // The action is skipped with no message when nothing is selected or when any selected
            // transaction already has a zero remnant; for example, three selected rows with
            // remnants 10, 0 and 5 do nothing.
            if (selectedTransactions.Any() && !selectedTransactions.Any(ch => ch.Remnant == 0)) {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647));
                string commentText = string.Empty;
                using (var commentDialog = new CommentDialog { Text = ResourceStrings.GetString2(401311) }) {
                    commentDialog.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                    commentDialog.SetFormattedText(ResourceStrings.GetString2(401352));
                    // The splash closes before the dialog is shown, so cancelling the dialog
                    // returns with no splash left open.
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != System.Windows.Forms.DialogResult.OK)
                        return;
                    commentText = commentDialog.GetFormattedText();
                }

                // One comment object is built and passed to every void and comment call, so all
                // selected transactions get the same text, time and employee.
                InternalCommentDTO comment = new InternalCommentDTO {
                    Origin = LocationType.ContactCenter,
                    Date = DateTime.Now,
                    EmployeeId = UserAuthenticator.CurrentUserId,
                    Text = commentText
                };

                // The service stays alive until the awaited background work completes, and it is
                // disposed before ResetSession runs.
                using (var invoiceService = this.providerService.Create<InvoiceService>()) {
                    await Task.Run(() => {
                        var pendingTransactions = selectedTransactions.Where(ch => ch.Remnant != 0).ToList()
                            .Select(ch => {
                                // Each DTO is changed in place, so the selected items are zeroed
                                // and marked voided before any service call; if a call fails
                                // partway, later items stay changed in memory without having been
                                // sent.
                                ch.Remnant = 0;
                                ch.IsVoided = true;
                                return ch;
                            })
                            .ToList();
                        // Each transaction is sent in its own calls with a one-element id array:
                        // first it is voided, then the comment is attached. A failure stops the
                        // loop, and later ids are not sent.
                        foreach (var ch in pendingTransactions) {
                            invoiceService.VoidInvoices(new[] { ch.Id }, comment);
                            invoiceService.AddInternalComment(new[] { ch.Id }, comment);
                        }
                    });
                }

                // This runs only after every service call has finished, because the Task.Run above
                // is awaited.
                this.ResetSession();
            }
        }

        /// <summary>
        /// Chooses the screen by BillTo. The Patient case hands off to an overload that takes a
        /// boolean, and the splash is still shown at that point.
        /// </summary>
        private async void BillTransaction ( TransactionSearchDTO transaction ) {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401433));
            switch (transaction.BillTo) {
                case BillingType.Client:
                    // CreateAsync loads the form by transaction id while the splash stays up; the
                    // splash closes only once the form exists.
                    using (var insuranceInvoiceForm = await InvoiceInsuranceForm.CreateAsync(transaction.Id)) {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(insuranceInvoiceForm, this);
                    }

                    break;

                case BillingType.Insurer:
                    using (var invoiceForm = await InvoiceForm2.CreateAsync(transaction.Id)) {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
                    }

                    break;

                case BillingType.Patient:
                    this.BillTransaction(transaction, false);
                    break;
            }
        }

        /// <summary>
        /// Unlike BillTransaction, this returns a Task so a caller can await it, and it opens
        /// account screens rather than invoice forms.
        /// </summary>
        private async Task BillTransactionTask ( TransactionSearchDTO transaction ) {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333293));
            switch (transaction.BillTo) {
                case BillingType.Client:
                    using (var transactionService = this.providerService.Create<TransactionService>()) {
                        using (var orderService = this.providerService.Create<OrderService>()) {
                            // A Client transaction reaches its patient through the related order:
                            // transaction id to order id, then order id to patient id, with each
                            // lookup on a background thread.
                            int? orderId = await Task.Run(() => { return transactionService.GetRelatedOrderByTransactionId(transaction.Id); });
                            // If there is no related order, the splash is closed and no form is
                            // shown.
                            if (!orderId.HasValue) {
                                SplashHelper.CloseSplash(true);
                                return;
                            }

                            int patientId = await Task.Run(() => { return orderService.GetPatientId(orderId.Value); });
                            using (var patientForm = new AccountManagementPatientForm(patientId)) {
                                SplashHelper.CloseSplash(true);
                                WinFormsHelpers.ShowDialogTracked(patientForm, this);
                            }
                        }
                    }

                    break;

                case BillingType.Insurer:
                    // Nothing is opened when the transaction has no ClientId.
                    if (transaction.ClientId != null) {
                        using (var clientTransactionsView = new AccountManagementClientTransactionsView(transaction.ClientId.Value)) {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(clientTransactionsView, this);
                        }
                    }

                    break;

                case BillingType.Patient:
                    // Nothing is opened when the transaction has no PatientId.
                    if (transaction.PatientId != null) {
                        using (var patientForm = new AccountManagementPatientForm(transaction.PatientId.Value)) {
                            SplashHelper.CloseSplash(true);

                            var dialogResult = WinFormsHelpers.ShowDialogTracked(patientForm, this);
                        }
                    }

                    break;

                // Any other BillTo value opens nothing.
                default:
                    break;
            }
        }
    }
}
