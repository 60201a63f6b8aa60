using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    [Area(typeof(LocaleEntry63))]
    internal partial class BillingTransactionsForm : GridForm
    {
        /// <summary>
        /// Voids the selected invoices: insurance ones are validated first, then a reason is
        /// collected and every selected invoice is voided in one background call; async void, so
        /// exceptions here are not observed by a caller.
        /// </summary>
        private async void VoidSelectedInvoices()
        {
            List<TransactionSearchDTO> list = GetSelectedTransactions().ToList();
            // Does nothing on an empty selection or if any selected row is not an invoice; mixed
            // selections are rejected silently.
            if (list.Any() && !list.Any(x => x.Type != TransactionType.Invoice))
            {
                using (InvoiceInsuranceServices invoiceInsuranceServices = providerService.Create<InvoiceInsuranceServices>())
                {
                    // Groups by bill-to and removes duplicate transaction ids within each group,
                    // so a transaction listed twice is sent once.
                    List<(BillingType BillTo, IEnumerable<int> TransactionIds)> list2 = (from x in list
                        group x by x.BillType into x
                        select (x.Key, (from s in x
                            select s.TransactionId).Distinct())).ToList();
                    List<int> list3 = (from x in list2
                        where x.BillTo == BillingType.Insurance
                        select x into b
                        select b.TransactionIds).SelectMany((IEnumerable<int> x) => x).ToList();
                    List<int> list4 = (from x in list2
                        where x.BillTo == BillingType.Patient
                        select x into b
                        select b.TransactionIds).SelectMany((IEnumerable<int> x) => x).ToList();
                    List<int> list5 = (from x in list2
                        where x.BillTo == BillingType.Client
                        select x into b
                        select b.TransactionIds).SelectMany((IEnumerable<int> x) => x).ToList();
                    // Only insurance invoices go through the pending-payment check; patient and
                    // client invoices skip straight to the reason prompt.
                    if (list3.Any())
                    {
                        SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Locked);
                        VoidInvoiceValidationResult p = await Task.Run(() => invoiceInsuranceServices.c904dc482aa09996bfe1ded7c2f88f9fb(list3, c6e4891ae1f303aa19695ac4788ca462a: true));
                        SplashHelper.CloseSplash(true);
                        if (!p.CanVoid)
                        {
                            if (p.HasPaymentsPendingReview)
                            {
                                MessageDialogs.ShowMessage(LIS.Properties.Resources.ImportedPaymentsPendingAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                            }
                            else
                            {
                                DialogResult dialogResult = MessageDialogs.ShowMessage(LIS.Properties.Resources.PaymentsPendingAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                            }
                            // Any failed validation aborts the whole void, including the patient
                            // and client invoices.
                            return;
                        }
                    }
                    // The splash is closed again before the dialog is shown so the modal comment
                    // dialog is not hidden behind the locked parent.
                    SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, LIS.Properties.Resources.ObtainingComments, false, false, ParentFormState.Locked);
                    CommentDialog bf = new CommentDialog
                    {
                        Text = LIS.Properties.Resources.Void
                    };
                    string text;
                    try
                    {
                        bf.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                        bf.SetFormattedText(LIS.Properties.Resources.TypeReasonVoidInvoice);
                        SplashHelper.CloseSplash(true);
                        // Cancelling the reason dialog voids nothing.
                        if (WinFormsHelpers.ShowDialogTracked(bf, this) != DialogResult.OK)
                        {
                            return;
                        }
                        text = bf.GetFormattedText();
                    }
                    finally
                    {
                        ((IDisposable)bf)?.Dispose();
                    }
                    // The typed reason is stored as an internal comment stamped with the current
                    // user and local time.
                    InternalCommentDTO comment = new InternalCommentDTO
                    {
                        Origin = LocationType.VoidInvoice,
                        Date = DateTime.Now,
                        EmployeeId = UserAuthenticator.CurrentUserId,
                        Text = text
                    };
                    SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
                    // One call voids all three bill-to groups with the same comment; the splash
                    // locks the form until it returns.
                    await Task.Run(delegate
                    {
                        invoiceInsuranceServices.c25c6e7a047944903d75f70528b8894b7(list3, list4, list5, comment, s_userId, s_user.HostnameToLog);
                    });
                    SplashHelper.CloseSplash(true);
                    // Runs only after a successful void, so a cancelled or blocked attempt keeps
                    // the current selection.
                    ResetSettings();
                }
            }
        }
    }
}
