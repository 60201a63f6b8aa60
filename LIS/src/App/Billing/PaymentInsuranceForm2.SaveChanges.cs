/*
 * Handles three actions on the insurance payment form: opening the patient account behind a
 * payment, refreshing the visible grid rows on Save, and checking payments against billed amounts
 * before applying them. Each of the first two actions shows a locked splash screen while its work
 * runs. The visible rows of insurancePayments supply the ids for both the refresh and the save
 * check. SaveChangesAsync either reloads the rows, asks the user to narrow the selection, or
 * applies the pending payments, and it disables firstActionButton whenever it reloads rows or
 * applies payments.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using MIVITIX.LIS.Environment;

    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        /// <summary>
        /// Opens the patient account of the order related to the payment.
        /// </summary>
        /// <param name="payment">The payment.</param>
        private async Task OpenPatientAccountAsync(PaymentInsuranceDTO payment)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333293), false, false, ParentFormState.Locked);
            using (var transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                // The lookup runs on a thread-pool thread so the form stays responsive; a null
                // result means no related order, so the splash is closed and nothing opens.
                int? relatedOrderId = await Task.Run(() => this.GetRelatedOrderId(transactionService, payment));
                if (!relatedOrderId.HasValue)
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                // The patient is looked up only after an order id exists, using the order service
                // created above.
                int patientId = await Task.Run(() => this.GetPatientId(orderService, relatedOrderId.Value));
                using (var form = new AccountManagementPatientForm(patientId))
                {
                    // The splash is closed before the modal account form is shown; the using block
                    // disposes that form once the dialog returns.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, this);
                }
            }
        }

        /// <summary>
        /// Validates the charges of the listed payments.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private async void OnClickSaveAsync(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Only rows visible in the grid are refreshed, so rows hidden by a filter keep their
            // current state.
            int[] insuranceIds = this.insurancePayments.GetVisibleRows().Select(x => x.Id).ToArray();
            await this.RunGridUpdateAsync(insuranceIds);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Checks the payments against the billed amounts and applies them.
        /// </summary>
        private async Task SaveChangesAsync()
        {
            // When every payment matches, nothing is applied; the visible rows are reloaded and
            // the action button stays disabled.
            if (this.AllPaymentsMatch())
            {
                this.firstActionButton.Enabled = false;
                await this.LoadInsurancesAsync(this.insurancePayments.GetVisibleRows().Select(p => p.Id));
                return;
            }

            // The returned codes are listed one per line in the warning, with a leading newline
            // separating the list from the message text.
            List<string> alreadyLinkedPaymentIds = this.GetDistinctPaymentCodes().ToList();

            if (alreadyLinkedPaymentIds.Any())
            {
                var errorMessages = string.Concat(
                    Environment.NewLine,
                    string.Join(Environment.NewLine, alreadyLinkedPaymentIds));
                if (MessageDialogs.ShowMessage(
                        string.Format(Resources.PaymentExceedsBilled, errorMessages),
                        string.Empty,
                        "YesNo",
                        "Warning",
                        ReviewStage.Submitted,
                        MessageBoxButtons.OKCancel,
                        string.Empty,
                        this,
                        SwitchState.Off) == DialogResult.OK)
                {
                    // On OK, visible rows whose invoice code is flagged are left unselected and
                    // the rest are selected, then the method returns without saving. For example,
                    // with codes A, B and C where only A is flagged, only rows B and C are
                    // selected. On Cancel, execution falls through to the save step below.
                    var alreadyLinkedPaymentIdsSet = new HashSet<string>(alreadyLinkedPaymentIds);
                    var selectedIdsToUpdate = this.insurancePayments.GetVisibleRows()
                        .Where(x => !alreadyLinkedPaymentIdsSet.Contains(DelegateCache.Instance.GetInvoiceCode(x)))
                        .Select(x => x.Id)
                        .ToList();
                    this.insuranceGrid.UnSelectAllRow();

                    this.insurancePayments.SelectRows(selectedIdsToUpdate);
                    return;
                }
            }

            List<PaymentInsuranceDTO> paymentsToSave = this.LoadPendingPayments();

            // An empty pending list leaves the button enabled and adds nothing to the view.
            if (paymentsToSave.Any())
            {
                this.firstActionButton.Enabled = false;
                await this.AddPaymentToView(paymentsToSave);
            }
        }
    }
}
