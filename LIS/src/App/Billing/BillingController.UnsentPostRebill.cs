/*
 * Three handlers act on the transactions returned by GetTransactions, and each one returns quietly
 * when that list is empty. Each handler projects the rows to integer ids through DelegateCache and
 * opens a splash that locks the form. It then does its work and closes the splash. Marking as
 * unsent runs a status update in the background and reloads the grid. Posting payments opens a
 * payment dialog. Rebilling first checks the selection, then rebills by the first row's BillTo and
 * shows the resulting orders.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        private async void MarkSelectedAsUnsent()
        {
            var loader = new TransactionIdLoader();
            List<TransactionSearchDTO> transactions = GetTransactions().ToList();
            // The empty check comes before the splash is shown, so leaving here needs no
            // CloseSplash.
            if (!transactions.Any())
            {
                return;
            }

            loader.InvoiceIds = transactions.Select(new Func<TransactionSearchDTO, int>(DelegateCache.Instance.GetSearchId)).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The status change runs on a thread-pool thread, so the locked form still repaints
            // while it works.
            await Task.Run(new Action(loader.SetSendingStatusUnsent));
            // The grid reloads only after the status update finishes, so it shows the new sending
            // status before the splash closes.
            await LoadTransactionsAsync();
            SplashHelper.CloseSplash(true);
        }

        private async void PostPayments()
        {
            List<TransactionSearchDTO> transactions = GetTransactions().ToList();
            if (!transactions.Any())
            {
                return;
            }

            List<int> ids = transactions.Select(new Func<TransactionSearchDTO, int>(DelegateCache.Instance.GetSearchKey)).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The splash stays up while CreateAsync builds the form and closes before the modal
            // dialog opens; using disposes the form once the dialog returns.
            using (PaymentInsuranceForm2 form = await PaymentInsuranceForm2.CreateAsync(ids))
            {
                SplashHelper.CloseSplash(true);
                form.ShowDialog(this);
            }
        }

        private async void ReBillSelected()
        {
            var context = new BillingContext();
            context.Owner = this;
            context.Transactions = GetTransactions().ToList();
            if (!context.Transactions.Any())
            {
                return;
            }

            // A selection that fails these checks returns before any splash opens. Two
            // Client-billed rows return here, while a single Client row passes and then falls to
            // the default branch.
            if (context.Transactions.Any(new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.IsInvoiceStatusExcluded))
                || context.Transactions.Any(new Func<TransactionSearchDTO, bool>(context.HasDifferentBillTo))
                || (context.Transactions.Count > 1 && context.Transactions.First().BillTo == BillingType.Client))
            {
                return;
            }

            context.InvoiceIds = context.Transactions.Select(new Func<TransactionSearchDTO, int>(DelegateCache.Instance.GetIdForFilter)).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401268), false, false, ParentFormState.Locked);

            // Only the first row's BillTo is read; the checks above make it representative. Any
            // other BillTo value closes the splash and skips the dialog.
            switch (context.Transactions.First().BillTo)
            {
                case BillingType.Insurance:
                    {
                        // The rebill runs off the UI thread, and the ids it returns are passed to
                        // ProcessOrdersAsync with BillingStatus.All.
                        List<int> invoiceIds = await Task.Run(new Func<List<int>>(context.ReBillInsuranceInvoices));
                        using (BillingOrdersForm form = await BillingOrdersForm.ProcessOrdersAsync(invoiceIds, BillingStatus.All, true))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(form, this);
                        }
                        break;
                    }
                case BillingType.Patient:
                    {
                        List<int> invoiceIds = await Task.Run(new Func<List<int>>(context.ReBillPatientInvoices));
                        using (BillingOrdersForm form = await BillingOrdersForm.ProcessOrdersAsync(invoiceIds, BillingStatus.All, true))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(form, this);
                        }
                        break;
                    }
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }

            // Only selections that passed the checks reach this line, including the default
            // branch; the earlier returns skip it.
            ResetValidation();
        }
    }
}
