/*
 * Opens the payment or posting dialog for billing transactions picked on this grid, either one
 * transaction or a batch. Both methods show a splash first and switch on BillTo to choose which
 * dialog to build. Each branch awaits the dialog's async loading, closes the splash, and then
 * shows the dialog modally, and the using declaration disposes it when the dialog returns. The
 * batch method also holds back insurance transactions that are on hold and asks the user how to go
 * on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        /// <summary>
        /// Opens the payment or posting dialog for one transaction, chosen by BillTo. A BillTo
        /// outside the three cases opens nothing and only closes the splash shown first.
        /// </summary>
        private async Task SingleBillingFlow(TransactionSearchDTO transactionSearch, BillingTransactionType billingTransactionType, bool includeAll)
        {
            // The splash covers the whole async load, and each branch, the default one included,
            // closes it before anything modal appears.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333646), false, false, ParentFormState.Unlocked);
            switch (transactionSearch.BillTo)
            {
                case BillingType.Insurance:
                    {
                        // The imported-payment check runs on the thread pool, so the UI thread
                        // stays free while the splash is up. Its result picks between the two
                        // insurance forms.
                        if (await Task.Run(new FlowClosure { Owner = this, Transaction = transactionSearch }.IsPaymentImported))
                        {
                            using PaymentInsuranceForm2 paymentInsuranceForm = await PaymentInsuranceForm2.ApplyTransactionAsync(transactionSearch.Id, billingTransactionType, includeAll);
                            SplashHelper.CloseSplash(true);
                            // ShowDialogTracked blocks until the dialog closes. After that the
                            // using declaration disposes the form as the block ends.
                            WinFormsHelpers.ShowDialogTracked(paymentInsuranceForm, this);
                        }
                        else
                        {
                            using PaymentInsuranceForm paymentInsuranceForm = await PaymentInsuranceForm.CreateAsync(transactionSearch.Id, transactionSearch.Type, includeAll);
                            // This form is built from transactionSearch.Type, not from
                            // billingTransactionType, which only the imported-payment branch uses.
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(paymentInsuranceForm, this);
                        }
                        break;
                    }
                case BillingType.Client:
                    {
                        using PaymentEntryForm paymentEntryForm = new PaymentEntryForm(transactionSearch.Id, includeAll);
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(paymentEntryForm, this);
                        break;
                    }
                case BillingType.Patient:
                    {
                        using PatientPaymentForm patientPaymentForm = new PatientPaymentForm(transactionSearch.Id, includeAll);
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(patientPaymentForm, this);
                        break;
                    }
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }
        }

        /// <summary>
        /// The whole batch is routed by the first transaction's BillTo. First() throws
        /// InvalidOperationException on an empty sequence.
        /// </summary>
        private async void BatchBillingFlow(IEnumerable<TransactionSearchDTO> transactions)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401470), false, false, ParentFormState.Unlocked);
            // The ids are taken once into a list, so each branch uses the same ids.
            var transactiondIDs = transactions.Select(t => t.Id).ToList();

            switch (transactions.First().BillTo)
            {
                case BillingType.Insurance:
                    // These are ids of rows selected on the grid that are on hold and also in this
                    // batch. The query is deferred, so Any, Contains and Except each run it again.
                    var alreadyBilled = GetSelectedTransactions().Where(DelegateCache.Instance.IsOnHold).Select(t => t.Id).Intersect(transactions.Select(t => t.Id));
                    if (alreadyBilled.Any())
                    {
                        // The user's choice decides the outcome. Abort reviews the held
                        // transactions, Retry bills the rest, and any other choice stops without
                        // billing.
                        var result = MessageDialogs.ShowMessage(Resources.OneOrMoreHasOnHold, ResourceStrings.GetString2(308173), ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.AbortRetryIgnore, "", ParentForm, SwitchState.Off);
                        if (result == DialogResult.Abort)
                        {
                            // The splash is shown again to cover building the review form.
                            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                            // The review form lists only the held ids. Nothing is billed on this
                            // path, and the early return skips the payment form.
                            using (TransactionActions onHoldTransactions = new TransactionActions(true, t => alreadyBilled.Contains(t.Id), false))
                            {
                                onHoldTransactions.SelectDefaultView();
                                SplashHelper.CloseSplash(true);
                                WinFormsHelpers.ShowDialogTracked(onHoldTransactions, this);
                            }
                            return;
                        }
                        else if (result == DialogResult.Retry)
                        {
                            using PaymentInsuranceForm paymentInsuranceForm = await PaymentInsuranceForm.OpenForInvoicesAsync(transactiondIDs.Except(alreadyBilled), false);
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(paymentInsuranceForm, this);
                        }
                        else
                        {
                            // Ignore closes the splash and opens no form.
                            SplashHelper.CloseSplash(true);
                        }
                    }
                    else
                    {
                        using PaymentInsuranceForm paymentInsuranceForm = await PaymentInsuranceForm.OpenForInvoicesAsync(transactiondIDs, false);
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(paymentInsuranceForm, this);
                    }
                    break;

                case BillingType.Client:
                    {
                        using PaymentEntryForm paymentEntryForm = await PaymentEntryForm.OpenForInvoicesAsync(transactiondIDs, false, null);
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(paymentEntryForm, this);
                        break;
                    }
                case BillingType.Patient:
                    {
                        using PaymentPostingForm paymentPostingForm = await PaymentPostingForm.ProcessOnlinePaymentsAsync(transactiondIDs, false, null);
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(paymentPostingForm, this);
                        break;
                    }
                default:
                    // Any other BillTo closes the splash and opens nothing.
                    SplashHelper.CloseSplash(true);
                    break;
            }
        }
    }
}
