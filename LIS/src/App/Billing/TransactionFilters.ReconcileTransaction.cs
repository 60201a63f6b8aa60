/*
 * Opens the billing dialog that matches a searched transaction, and routes other transaction
 * actions to shared handlers. ReconcileTransaction shows a splash that locks the parent form,
 * awaits the async creation of the chosen form, closes the splash and only then shows the form as
 * a tracked modal dialog. Each form is disposed once its dialog returns. Every branch, including
 * unmatched billing types, closes the splash. The remaining methods either call the
 * invoice-voiding handler with empty event args or pass the search to BillingPromptAsync with a
 * fixed transaction type.
 */
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class TransactionFilters
    {
        private async void ReconcileTransaction(TransactionSearchDTO dtoSearch)
        {
            // The splash goes up before the first await, so the parent stays locked while the form
            // loads.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401433), false, false, ParentFormState.Locked);
            switch (dtoSearch.BillTo)
            {
                case BillingType.Guarantor:
                    using (var frm = await InvoiceInsuranceForm.CreateAsync(dtoSearch.Id))
                    {
                        // The splash is closed before ShowDialogTracked because the modal dialog
                        // blocks until the user closes it; each branch keeps this order.
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(frm, this);
                    }
                    break;

                case BillingType.FinanciallyResponsibleEntity:
                    using (var frm = await InvoiceForm2.CreateAsync(dtoSearch.Id))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(frm, this);
                    }
                    break;

                case BillingType.Patient:
                    // When the responsibility flag is true, InvoiceForm.CreateAsync is used; when
                    // it is false, InvoiceForm3.ConfirmAsync is used.
                    if (dtoSearch.PatientResponsability)
                    {
                        using (var frm = await InvoiceForm.CreateAsync(dtoSearch.Id))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(frm, this);
                        }
                    }
                    else
                    {
                        using (var frm = await InvoiceForm3.ConfirmAsync(dtoSearch.Id))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(frm, this);
                        }
                    }
                    break;

                default:
                    // No form is created for other billing types, so the splash is closed here to
                    // release the parent.
                    SplashHelper.CloseSplash(true);
                    break;
            }
        }

        private async Task AuditTransactionAsync(TransactionSearchDTO dtoSearch)
        {
            VoidInvoicesItemClick(this, System.EventArgs.Empty);
        }

        private async Task ProcessDefaultTransactionAsync(TransactionSearchDTO dtoSearch)
        {
            VoidInvoicesItemClick(this, System.EventArgs.Empty);
        }

        private async Task PostTransactionAsync(TransactionSearchDTO dtoSearch)
        {
            // All three prompt wrappers pass false; only the transaction type differs.
            await BillingPromptAsync(dtoSearch, BillingTransactionType.Payment, false);
        }

        private async Task ArchiveTransactionAsync(TransactionSearchDTO dtoSearch)
        {
            await BillingPromptAsync(dtoSearch, BillingTransactionType.GuarantorPayment, false);
        }

        private async Task RunTransactionAsync(TransactionSearchDTO dtoSearch)
        {
            await BillingPromptAsync(dtoSearch, BillingTransactionType.DebtPayment, false);
        }
    }
}
