/*
 * Posts and updates insurance payment rows from the form's invoice transaction grid through
 * services obtained from the global provider, using Task.Run so the blocking service calls run on
 * the thread pool. Posting updates the payments first and only afterwards recalculates invoice
 * billing status from the same rows and payment method info. Applying remark codes compares the
 * selected ids with invoices that have pending-review payments and, if any overlap, asks the user
 * before calling the confirm or refresh paths. Linking cases and selecting documents pass the
 * grid's selected row ids to helper classes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing {
    internal partial class InsurancePaymentForm : ScannerForm {
        private async Task UpdatePaymentMethodAsync(
            List<PaymentInsuranceDTO> paymentInsurances
        ) {
            var paymentMethodInfo = paymentMethod.PaymentMethodInfo;

            await Task.Run(() => {
                // The service is created inside the lambda, so both its construction and the
                // overpayment update run off the calling thread.
                PaymentInsuranceService paymentInsuranceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                    .Get<IProviderService>()
                    .Create<PaymentInsuranceService>();

                paymentInsuranceService.UpdateImportedOverPayments(paymentInsurances, UserAuthenticator.CurrentUserId);
            });
        }

        private async Task PostPaymentInsurancesAsync(
        ) {
            // The rows are copied into a list before either Task.Run, so both background steps
            // receive the same rows.
            List<PaymentInsuranceDTO> testServiceDtos = invoiceTransactions.GetRows().ToList();
            var paymentMethodInfo = paymentMethod.PaymentMethodInfo;

            await Task.Run(() => {
                PaymentInsuranceService paymentInsuranceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                    .Get<IProviderService>()
                    .Create<PaymentInsuranceService>();

                paymentInsuranceService.UpdatePostPayments(testServiceDtos, paymentMethodInfo, UserAuthenticator.CurrentUserId);
            });

            // This step starts only after the first await finishes, so billing status is computed
            // from payments that UpdatePostPayments has already handled.
            await Task.Run(() => {
                new PaymentInsuranceClosure { Payments = testServiceDtos, PaymentInfo = paymentMethodInfo }.UpdateBillingStatusForInvoices();
            });
        }

        private async Task MarkPaymentInsurancesPaidAsync(
        ) {
            List<PaymentInsuranceDTO> testServiceDtos = invoiceTransactions.GetRows().ToList();

            // The service is created on the calling thread, and the await sits inside the using
            // block, so it is disposed only after PostPayment has finished.
            using (PaymentInsuranceService paymentInsuranceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<PaymentInsuranceService>()) {
                var paymentMethodInfo = paymentMethod.PaymentMethodInfo;

                await Task.Run(() => {
                    paymentInsuranceService.PostPayment(testServiceDtos, paymentMethodInfo, UserAuthenticator.CurrentUserId);
                });
            }
        }

        private async Task ApplyRemarkCodesAsync(
            IEnumerable<int> selectedIds
        ) {
            using (InvoiceInsuranceService invoiceInsuranceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<InvoiceInsuranceService>()) {
                // ToList runs inside the lambda, so the query is enumerated on the thread pool
                // rather than after the await.
                List<int> oldInvoiceDetailIds = await Task.Run(() => invoiceInsuranceService.GetInvoicesIdsWithPendingReviewPayments().ToList());
                List<int> res2InvoiceDetailIds = selectedIds.ToList();
                // Example: selected {4, 7, 9} and pending {7, 12} give intersects {7}, which is
                // enough to show the dialog.
                List<int> intersects = res2InvoiceDetailIds.Intersect(oldInvoiceDetailIds).ToList();

                if (intersects.Any()) {
                    // The dialog offers Abort, Retry and Ignore, and the switch below handles each
                    // result.
                    DialogResult result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(410825), ResourceStrings.GetString2(410987), ResourceStrings.GetString2(411008), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.AbortRetryIgnore, "explanation", this.ParentForm, SwitchState.Off);

                    switch (result) {
                        case DialogResult.Abort:
                            // Continuing the example, the selected ids not pending review are {4,
                            // 9}.
                            List<int> unClaimedInvoiceDetailIds = res2InvoiceDetailIds.Except(intersects).ToList();

                            // Abort reloads only the pending-review invoices and loads the rest,
                            // so each selected id gets exactly one of the two actions.
                            await ConfirmPaymentsAsync(intersects);

                            // This is skipped when every selected id was pending review, so the
                            // refresh is never called with an empty list.
                            if (unClaimedInvoiceDetailIds.Any()) {
                                await RefreshPaymentsAsync(unClaimedInvoiceDetailIds);
                            }

                            break;
                        case DialogResult.Retry:
                            // Retry loads every selected invoice, including those pending
                            // review.
                            await RefreshPaymentsAsync(res2InvoiceDetailIds);

                            break;
                        // Ignore, or any other result, leaves all selected ids untouched.
                        default:
                            break;
                    }
                } else {
                    // With no overlap, the dialog is skipped and every selected id is refreshed.
                    await RefreshPaymentsAsync(res2InvoiceDetailIds);
                }
            }
        }

        private async void LinkTransactionCases(
        ) {
            // The selected row ids and this form are passed to the case-linking helper.
            IEnumerable<int> selectedIds = invoiceTransactions.GetRowIds();

            await CaseLinkHelpers.LinkTransactionCasesAsync(this, selectedIds);
        }

        private async void SelectTransactionDocuments(
        ) {
            // The ids are copied into a list before the form is passed with them to the document
            // helper.
            List<int> selectedIds = invoiceTransactions.GetRowIds().ToList();

            await ExpressDocumentHelper.SelectTransactionDocuments(this, selectedIds);
        }
    }
}
