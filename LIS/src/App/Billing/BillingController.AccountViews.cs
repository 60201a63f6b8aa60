/*
 * Opens the account or payment screen that matches a billing transaction's bill-to type, with a
 * splash form shown while it loads. Both account entry points hand the transaction to
 * CheckTransactionAsync. For insurance billing it finds a related order through service scopes to
 * reach the patient, and for client or patient billing it uses the id carried on the transaction.
 * ShowPaymentForm picks one of three payment forms by the same type. Each branch closes the splash
 * just before its dialog opens and disposes the dialog afterwards.
 */
using System;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        /// <summary>
        /// Forwards to CheckTransactionAsync unchanged; the search-based entry point below does the
        /// same, so both open identical views.
        /// </summary>
        private async Task ViewTransactionAccountAsync(TransactionSearchDTO transaction)
        {
            await CheckTransactionAsync(transaction);
        }

        private async Task ViewSearchAccountAsync(TransactionSearchDTO searchFilter)
        {
            await CheckTransactionAsync(searchFilter);
        }

        /// <summary>
        /// Wraps the transaction in a BillingScope so the insurance branch can find the related
        /// order through it; the client and patient branches read ids straight from the
        /// transaction.
        /// </summary>
        private async Task CheckTransactionAsync(TransactionSearchDTO transaction)
        {
            BillingScope billingScope = new BillingScope();
            billingScope.transaction = transaction;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333293), false, false, ParentFormState.Unlocked);

            switch (billingScope.transaction.BillTo)
            {
                case BillingType.Insurance:
                    {
                        // Both services come from providerService and are disposed at the end of
                        // their using blocks, so they live only while the order and patient ids
                        // are looked up.
                        using (billingScope.transactionService = providerService.Create<TransactionService>())
                        {
                            OrderServiceScope orderScope = new OrderServiceScope();

                            using (orderScope.orderService = providerService.Create<OrderService>())
                            {
                                // Task.Run moves the lookup off the UI thread so the form and
                                // splash keep repainting; the result is stored on orderScope
                                // before GetPatientId is called.
                                orderScope.relatedOrderId = await Task.Run(() => billingScope.FindRelatedOrderId());

                                // Without a related order there is no patient to show, so the
                                // splash is closed and no form opens.
                                if (!orderScope.relatedOrderId.HasValue)
                                {
                                    SplashHelper.CloseSplash(true);
                                    return;
                                }

                                int patientId = await Task.Run(() => orderScope.GetPatientId());

                                using (AccountManagementPatientForm patientForm = new AccountManagementPatientForm(patientId))
                                {
                                    // Closing the splash before ShowDialogTracked keeps it from
                                    // covering the patient dialog shown over this form.
                                    SplashHelper.CloseSplash(true);

                                    WinFormsHelpers.ShowDialogTracked(patientForm, this);
                                }
                            }
                        }

                        break;
                    }
                case BillingType.Client:
                    {
                        // A client transaction without a ClientId opens no view.
                        if (billingScope.transaction.ClientId.HasValue)
                        {
                            using (AccountManagementClientTransactionsView clientView = new AccountManagementClientTransactionsView(billingScope.transaction.ClientId.Value))
                            {
                                SplashHelper.CloseSplash(true);

                                WinFormsHelpers.ShowDialogTracked(clientView, this);
                            }
                        }

                        break;
                    }
                case BillingType.Patient:
                    {
                        if (billingScope.transaction.PatientId.HasValue)
                        {
                            using (AccountManagementPatientForm patientForm = new AccountManagementPatientForm(billingScope.transaction.PatientId.Value))
                            {
                                SplashHelper.CloseSplash(true);

                                WinFormsHelpers.ShowDialogTracked(patientForm, this);
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or catch its exceptions; includeVoided
        /// is passed to whichever payment form matches BillTo.
        /// </summary>
        private async void ShowPaymentForm(TransactionSearchDTO transaction, bool includeVoided)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333646), false, false, ParentFormState.Unlocked);

            switch (transaction.BillTo)
            {
                case BillingType.Insurance:
                    {
                        // The insurance form is built through an awaited CreateAsync factory, so
                        // the splash stays up until that asynchronous setup finishes.
                        using (PaymentInsuranceForm insuranceForm = await PaymentInsuranceForm.CreateAsync(transaction.Id, transaction.Type, includeVoided))
                        {
                            SplashHelper.CloseSplash(true);

                            WinFormsHelpers.ShowDialogTracked(insuranceForm, this);
                        }

                        break;
                    }
                case BillingType.Client:
                    {
                        using (PaymentEntryForm entryForm = new PaymentEntryForm(transaction.Id, includeVoided))
                        {
                            SplashHelper.CloseSplash(true);

                            WinFormsHelpers.ShowDialogTracked(entryForm, this);
                        }

                        break;
                    }
                case BillingType.Patient:
                    {
                        using (PaymentPostingForm postingForm = new PaymentPostingForm(transaction.Id, includeVoided))
                        {
                            SplashHelper.CloseSplash(true);

                            WinFormsHelpers.ShowDialogTracked(postingForm, this);
                        }

                        break;
                    }
            }
        }
    }
}
