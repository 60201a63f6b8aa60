using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        private async Task ReleaseInvoiceLocksAsync(IEnumerable<int> invoiceIds)
        {
            // With no ids the lock release is skipped and no background task is started.
            if (invoiceIds.Any())
            {
                await Task.Run(() => Controller.ReleaseLocks<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(invoiceIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice));
            }
        }

        private async Task ReloadInsurancesAsync()
        {
            // Payments and the payment method are read here on the UI thread, before the awaits,
            // so the background tasks work on these snapshots and never touch the controls.
            List<PaymentInsuranceDTO> currentPayments = InvoiceList.GetRows().ToList();
            var paymentMethodInfo = paymentMethodEditor.PaymentMethodInfo;

            // Posted payments are updated before billing status, and the second task waits for the
            // first to finish.
            await Task.Run(() => UpdatePostedPayments(currentPayments, paymentMethodInfo));

            await Task.Run(() => UpdateInvoiceBillingStatus(currentPayments));
        }

        private static async Task CheckCardBillUsedShiftAsync(List<PaymentInsuranceDTO> currentPayments)
        {
            using (var paymentInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
            {
                await Task.Run(() => paymentInsuranceService.CheckCardBillUsedShift(currentPayments));
            }
        }

        private async Task ProcessSelectedInvoicesAsync(IEnumerable<int> selected_objects)
        {
            // The service stays open until every await below completes, including the charge
            // loading.
            using (var invoiceInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                List<int> invoiceIds = await Task.Run(() => System.Linq.Enumerable.ToList(invoiceInsuranceService.GetInvoicesIdsWithPendingReviewPayments()));

                List<int> selectedIds = System.Linq.Enumerable.ToList(selected_objects);
                // Only selected invoices that are also pending review count as already used; an
                // empty intersection skips the prompt and loads every selection.
                List<int> usedPaymentIds = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Intersect(selectedIds, invoiceIds));

                if (System.Linq.Enumerable.Any(usedPaymentIds))
                {
                    DialogResult result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(410825), ResourceStrings.GetString2(410987), ResourceStrings.GetString2(411008), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.AbortRetryIgnore, "", this.ParentForm, SwitchState.Off);

                    switch (result)
                    {
                        // Abort reloads the used invoices and only loads the rest; when every
                        // selected invoice was used, nothing more is loaded.
                        case DialogResult.Abort:
                            List<int> unusedPaymentIds = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Except(selectedIds, usedPaymentIds));
                            await this.ReloadChargesAsync(usedPaymentIds);
                            if (System.Linq.Enumerable.Any(unusedPaymentIds))
                            {
                                await this.LoadChargesAsync(unusedPaymentIds);
                            }
                            break;
                        // Retry loads all selected invoices, including the ones pending review.
                        case DialogResult.Retry:
                            await this.LoadChargesAsync(selectedIds);
                            break;
                        // Any other answer, such as Ignore or closing the dialog, loads nothing.
                        default:
                            break;
                    }
                }

                else
                {
                    await this.LoadChargesAsync(selectedIds);
                }
            }
        }

        /// <summary>
        /// The async void handler lets the UI stay responsive; an exception thrown after an await
        /// is not returned to the caller.
        /// </summary>
        private async void Print_Click(object sender, EventArgs e)
        {
            List<int> selected_objects = InvoiceList.GetRowIds().ToList();
            await LIS.Express.Helpers.ExpressDocumentHelper.SelectTransactionDocuments(this, selected_objects);
        }

        private async void LinkCases_Click(object sender, EventArgs e)
        {
            IEnumerable<int> selected_objects = InvoiceList.GetRowIds();
            await CaseLinkHelpers.LinkTransactionCasesAsync(this, selected_objects);
        }
    }
}
