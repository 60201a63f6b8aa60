/*
 * Opens billing dialogs, either for one transaction or for a selection of transactions. Both
 * methods show a splash first and branch on BillTo (for a selection, the BillTo of its first
 * item). Each branch builds the matching form by constructor or async factory, closes the splash,
 * then shows the form modally with this form as owner. Each using block disposes the form once its
 * dialog returns, and any BillTo other than Private, Pcso and Ssip only closes the splash.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        /// <summary>
        /// Opens the billing dialog that matches whom the transaction is billed to. The splash
        /// shown first is closed by each branch only after its dialog has been built, just before
        /// it is shown modally. A BillTo value outside the three cases opens nothing and only
        /// closes the splash.
        /// </summary>
        private async Task BillingPromptAsync(TransactionSearchDTO transaction, BillingTransactionType billingType, bool forceRefresh)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333646), false, false, ParentFormState.Unlocked);
            switch (transaction.BillTo)
            {
                case BillingType.Private:
                    // Task.Run keeps the imported-payment check off the UI thread while the splash
                    // is up; true leads to PaymentInsuranceForm2.ApplyTransactionAsync, false to
                    // PaymentInsuranceForm.CreateAsync with the transaction type.
                    if (await Task.Run(new BillingPromptContext { Form = this, Transaction = transaction }.HasImportedPayment))
                    {
                        using (var billingParameters = await PaymentInsuranceForm2.ApplyTransactionAsync(transaction.Id, billingType, forceRefresh))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(billingParameters, this);
                        }
                    }
                    else
                    {
                        using (var billingParameters = await PaymentInsuranceForm.CreateAsync(transaction.Id, transaction.Type, forceRefresh))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(billingParameters, this);
                        }
                    }
                    break;
                case BillingType.Pcso:
                    // The Pcso and Ssip forms are built synchronously by constructor, so nothing
                    // is awaited between showing and closing the splash in these branches.
                    using (var billsParameters = new PaymentEntryForm(transaction.Id, forceRefresh))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(billsParameters, this);
                    }
                    break;
                case BillingType.Ssip:
                    using (var billsParameters = new PatientPaymentForm(transaction.Id, forceRefresh))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(billsParameters, this);
                    }
                    break;
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }
        }

        /// <summary>
        /// Because this is async void, the caller cannot await it or catch what it throws. The
        /// first item's BillTo decides the route for the whole batch, and an empty sequence makes
        /// First throw. The transactions sequence is enumerated several times, so it must yield the
        /// same items each time.
        /// </summary>
        private async void ApplySelection(IEnumerable<TransactionSearchDTO> transactions)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401470), false, false, ParentFormState.Unlocked);
            // Materialised once, because the Private branch later subtracts the overlapping ids
            // from this list.
            var transactionIds = transactions.Select(x => x.Id).ToList();
            IEnumerable<int> ids;
            switch (transactions.First().BillTo)
            {
                case BillingType.Private:
                    // This is a deferred query for grid-selected Private rows whose Id is also in
                    // the batch, and Any, Contains and Except each re-run it. Example: batch ids
                    // {1,2,3} and selected Private ids {2,5} give {2}.
                    ids = GetSelectedTransactions().Where(x => x.BillTo == BillingType.Private).Select(x => x.Id).Intersect(transactions.Select(x => x.Id));
                    if (ids.Any())
                    {
                        var owner = ParentForm;
                        // The three buttons choose how the overlapping ids are handled; the splash
                        // shown at the start of the method is not closed before this dialog
                        // appears.
                        var result = MessageDialogs.ShowMessage(Resources.OneOrMoreHasOnHold, ResourceStrings.GetString2(308173), ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.AbortRetryIgnore, "", owner, SwitchState.Off);
                        switch (result)
                        {
                            case DialogResult.Abort:
                                // Abort opens TransactionActions filtered to the overlapping ids
                                // only, under a splash with no description text.
                                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                                using (var trans = new TransactionActions(true, x => ids.Contains(x.Id), false))
                                {
                                    trans.SelectDefaultView();
                                    SplashHelper.CloseSplash(true);
                                    WinFormsHelpers.ShowDialogTracked(trans, this);
                                }

                                break;
                            case DialogResult.Retry:
                                // Retry opens invoices for the rest of the batch; in the example
                                // above, that is {1,3}.
                                using (var trans = await PaymentInsuranceForm.OpenForInvoicesAsync(transactionIds.Except(ids), false))
                                {
                                    SplashHelper.CloseSplash(true);
                                    WinFormsHelpers.ShowDialogTracked(trans, this);
                                }

                                break;
                            // Ignore, or any other result, opens nothing.
                            default:
                                SplashHelper.CloseSplash(true);
                                break;
                        }
                        // Returning here stops the batch from also reaching the unfiltered invoice
                        // form below.
                        return;
                    }

                    // With no overlap, the invoice form receives every id in the batch.
                    using (var trans = await PaymentInsuranceForm.OpenForInvoicesAsync(transactionIds, false))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(trans, this);
                    }

                    break;
                case BillingType.Pcso:
                    using (var trans = await PaymentEntryForm.OpenForInvoicesAsync(transactionIds, false, null))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(trans, this);
                    }

                    break;
                case BillingType.Ssip:
                    // Ssip batches go to online payment processing rather than to an invoice form.
                    using (var trans = await PaymentPostingForm.ProcessOnlinePaymentsAsync(transactionIds, false, null))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(trans, this);
                    }

                    break;
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }
        }
    }
}
