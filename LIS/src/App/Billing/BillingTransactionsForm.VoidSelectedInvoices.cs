/*
 * Voids the invoices selected in the billing grid after the user enters a reason. The selection
 * must be non-empty and contain only invoices; the ids are then split by bill-to party into
 * insurance, patient and client lists. Insurance invoices are checked first, and if the service
 * refuses the void, a message is shown and the method stops. A comment dialog then collects the
 * reason, and cancelling it also stops the method. The comment and the three id lists go to
 * InvoiceVoidContext.VoidAll, which runs on a background task with the same service instance, and
 * the form settings are reset afterwards.
 */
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
        private async void VoidSelectedInvoices()
        {
            List<TransactionSearchDTO> list = GetSelectedTransactions().ToList();
            // An empty selection, or one with any non-invoice row, makes the method do nothing and
            // show no message.
            if (list.Any() && !list.Any(x => x.Type != MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.Invoice))
            {
                using (InvoiceInsuranceServices invoiceInsuranceServices = providerService.Create<InvoiceInsuranceServices>())
                {
                    // Groups rows by BillTo and removes duplicate ids within each group; for
                    // example, insurance rows with ids 5, 5 and 7 give (Insurance, {5, 7}).
                    List<(BillingType BillTo, IEnumerable<int> TransactionIds)> idsByBillTo = (from x in list
                        group x by x.BillTo into x
                        select (x.Key, (from s in x
                            select s.Id).Distinct())).ToList();
                    // Each list is empty when no selected row has that bill-to value, and rows
                    // with any other BillTo value end up in none of the three lists.
                    List<int> insuranceIds = (from x in idsByBillTo
                        where x.BillTo == BillingType.Insurance
                        select x into b
                        select b.TransactionIds).SelectMany((IEnumerable<int> x) => x).ToList();
                    List<int> patientIds = (from x in idsByBillTo
                        where x.BillTo == BillingType.Patient
                        select x into b
                        select b.TransactionIds).SelectMany((IEnumerable<int> x) => x).ToList();
                    List<int> clientIds = (from x in idsByBillTo
                        where x.BillTo == BillingType.Client
                        select x into b
                        select b.TransactionIds).SelectMany((IEnumerable<int> x) => x).ToList();
                    // Only insurance invoices get this check; patient and client invoices go
                    // straight to the reason prompt.
                    if (insuranceIds.Any())
                    {
                        SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Locked);
                        VoidInvoiceValidationResult p = await Task.Run(() => invoiceInsuranceServices.CanVoidInvoices(insuranceIds));
                        // The splash is closed right after the await and before any message box,
                        // so the alert is not left behind the locking splash.
                        SplashHelper.CloseSplash(true);
                        if (!p.CanVoid)
                        {
                            // Both branches only pick a different alert text; either way the void
                            // is abandoned.
                            if (p.HasPaymentsPendingReview)
                            {
                                MessageDialogs.ShowMessage(LIS.Properties.Resources.ImportedPaymentsPendingAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                            }
                            else
                            {
                                DialogResult dialogResult = MessageDialogs.ShowMessage(LIS.Properties.Resources.PaymentsPendingAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                            }
                            return;
                        }
                    }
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
                        // The splash shown while the dialog is set up must be closed before the
                        // modal dialog opens, or the parent would stay locked.
                        SplashHelper.CloseSplash(true);
                        if (WinFormsHelpers.ShowDialogTracked(bf, this) != DialogResult.OK)
                        {
                            // Returning here skips the save, and the finally block still disposes
                            // the dialog.
                            return;
                        }
                        text = bf.GetFormattedText();
                    }
                    finally
                    {
                        ((IDisposable)bf)?.Dispose();
                    }
                    InternalCommentDTO comment = new InternalCommentDTO
                    {
                        Origin = LocationType.VoidInvoice,
                        Date = DateTime.Now,
                        EmployeeId = UserAuthenticator.CurrentUserId,
                        Text = text
                    };
                    SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
                    // The awaited task finishes inside the using block, so the service is not
                    // disposed while VoidAll is still running.
                    await Task.Run(delegate
                    {
                        new InvoiceVoidContext { InsuranceService = invoiceInsuranceServices, InsuranceIds = insuranceIds, PatientIds = patientIds, ClientIds = clientIds, Comment = comment, View = this }.VoidAll();
                    });
                    SplashHelper.CloseSplash(true);
                    ResetSettings();
                }
            }
        }
    }
}
