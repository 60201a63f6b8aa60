/*
 * Opens payment or invoice dialogs for billing transactions and rebuilds the shared
 * selectedTransactions list. The payment path shows a splash, gathers ids, picks a form by the
 * bill-to type of the first transaction, closes the splash once the form is built and shows it
 * modally. The reload and load methods run their data work through Task.Run and call
 * ResetValidation only after that work finishes.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillingController
    {

        private async void ProcessTransactions(IEnumerable<TransactionSearchDTO> transactions)
        {
            global::App.Billing.SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401470), false, false, ParentFormState.Unlocked);
            List<int> list = transactions.Select(DelegateCache.Instance.GetIdForPaging).ToList();
            // The form is chosen from the first transaction alone, so the sequence must not be
            // empty (First throws) and all items are treated as sharing its BillTo.
            switch (transactions.First().BillTo)
            {
                case BillingType.Insurance:
                    // The using block disposes the form only after the modal dialog returns.
                    using (PaymentInsuranceForm form = await PaymentInsuranceForm.OpenForInvoicesAsync(list, false))
                    {
                        // The splash stays up while the form loads asynchronously and is closed
                        // just before the dialog appears.
                        global::App.Billing.SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, this);
                    }
                    break;
                case BillingType.Clinic:
                    using (PaymentEntryForm form = await PaymentEntryForm.OpenForInvoicesAsync(list, false, null))
                    {
                        global::App.Billing.SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, this);
                    }
                    break;
                case BillingType.Patient:
                    using (PaymentPostingForm form = await PaymentPostingForm.ProcessOnlinePaymentsAsync(list, false, null))
                    {
                        global::App.Billing.SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, this);
                    }
                    break;
            }
        }

        private async void OpenTransactionInvoice(TransactionSearchDTO transaction)
        {
            // Patient-responsible charges open InvoiceForm with a one-element id array; others go
            // through InvoiceForm3.ConfirmAsync.
            if (transaction.PatientResponsability)
            {
                using (InvoiceForm form = await InvoiceForm.CreateForChargesAsync(new int[]
                       {
                           transaction.Id
                       }, true))
                {
                    global::App.Billing.SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, this);
                }
            }
            else
            {
                using (InvoiceForm3 form = await InvoiceForm3.ConfirmAsync(transaction.Id))
                {
                    global::App.Billing.SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, this);
                }
            }
        }

        private async Task ReloadSelectedTransactionsAsync()
        {
            TransactionReplacer replacer = new TransactionReplacer { Owner = this };
            List<TransactionSearchDTO> transactionSearchDTOs = GetTransactions().ToList();
            // When GetTransactions yields nothing, every row from transactionBinder is used
            // instead.
            if (!transactionSearchDTOs.Any())
            {
                transactionSearchDTOs = transactionBinder.GetRows().ToList();
            }
            replacer.AllowedIds = transactionSearchDTOs.Select(DelegateCache.Instance.GetIdForSelection).ToList();
            // The replacement work runs on a thread-pool task.
            await Task.Run(() => replacer.ReplaceFilteredTransactions());
            ResetValidation();
        }

        private async Task LoadTransactionsByIdsAsync(IEnumerable<int> transactionIds)
        {
            TransactionLoadContext context = new TransactionLoadContext();
            // The list is cleared before loading, so if the load throws it is left empty.
            selectedTransactions.Clear();
            context.transactionIds = transactionIds.ToList();
            context.transactionService = providerService.Create<TransactionService>();
            // The await sits inside the using block, so the service is disposed only after the
            // load completes.
            using (context.transactionService)
            {
                List<TransactionSearchDTO> transactions = await Task.Run(() => context.LoadTransactions());
                selectedTransactions.AddRange(transactions);
            }
            ResetValidation();
        }
    }
}
