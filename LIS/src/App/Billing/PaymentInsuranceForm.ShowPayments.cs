/*
 * Loads insurance invoices into the form's invoice list, opens payment and patient-account
 * dialogs, and releases invoice locks, with the longer steps wrapped in a splash screen that locks
 * the parent form. Service calls that may block run through Task.Run so the UI thread stays free,
 * and each service is created from the global provider and disposed after use. The static factory
 * builds a form and applies adjustments to it before returning it.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;



namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        #region Public methods
        /// <summary>
        /// Builds the form and resolves charge ids for the given ids, then applies adjustments only
        /// when at least one charge id comes back; an empty result returns the form without
        /// adjustments.
        /// </summary>
        public static async Task<PaymentInsuranceForm> OpenForInvoicesAsync(IEnumerable<int> ids, bool isEnabled)
        {
            var paymentInsuranceForm = new PaymentInsuranceForm(isEnabled);

            IEnumerable<int> chargeIds = await paymentInsuranceForm.GetChargeIdsAsync(ids);

            if (chargeIds.Any())
            {
                await paymentInsuranceForm.ApplyAdjustmentsAsync(chargeIds);
            }

            return paymentInsuranceForm;
        }
        #endregion

        #region Private methods
        private async Task ShowPaymentsAsync(IEnumerable<int> paymentIds)
        {
            // The payment dialog is shown modally over this form and disposed once it closes.
            using (var paymentInsuranceForm = await PaymentInsuranceForm2.CreateAsync(paymentIds))
            {
                paymentInsuranceForm.ShowDialog(this);
            }
        }

        private async Task AddPaymentInsurancesAsync(IEnumerable<int> primaryKeys)
        {
            // Except drops ids already visible in the list and also removes duplicates, so keys
            // {1, 2, 2, 3} with row 2 visible leave {1, 3}.
            List<int> unassignedIds = primaryKeys.Except(InvoiceList
                .GetVisibleRows().Select(x => x.Id)).ToList();

            // When no id is new, the method returns before the splash is shown, so there is no
            // splash to close.
            if (!unassignedIds.Any()) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var paymentInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<PaymentInsuranceService>())
            {
                IList<PaymentInsuranceDTO> paymentInsuranceDTOs = await Task.Run(() => paymentInsuranceService.GetInvoicesInfo(unassignedIds));

                if (paymentInsuranceDTOs.Any())
                {
                    foreach (PaymentInsuranceDTO paymentInsuranceDTO in paymentInsuranceDTOs)
                    {
                        // Each returned Id is passed to FilterRows before AddRange adds the
                        // fetched rows to the list.
                        InvoiceList.FilterRows(x => x.Id.Equals(
                            paymentInsuranceDTO.Id));
                    }

                    InvoiceList.AddRange(paymentInsuranceDTOs
                        .ToList());
                }

                InvoiceList.RefreshView();
                // After the refresh, the grid is disabled and its selection is cleared.
                InvoiceGrid.Enabled = false;
                InvoiceGrid.UnSelectAllRow();
            }

            SplashHelper.CloseSplash(true);
        }

        private async void RefreshAllPayments()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Ids come from every row returned by GetRows, not only from the visible ones.
            int[] ids = InvoiceList.GetRows().Select(x => x.Id).ToArray();
            await ReleaseInvoiceLocksAsync(ids);

            SplashHelper.CloseSplash(true);
        }

        private async Task OpenPatientAccountAsync(PaymentInsuranceDTO paymentInsuranceDTO)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333293), false, false, ParentFormState.Locked);

            using (var transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<TransactionService>())
            {
                using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                    .Create<OrderService>())
                {
                    int? orderId = paymentInsuranceDTO.OrderId;

                    // Without an order there is no patient to look up, so the splash is closed
                    // here before the early return.
                    if (!orderId.HasValue)
                    {
                        SplashHelper.CloseSplash(true);
                        return;
                    }

                    int patientId = await Task.Run(() => orderService.GetPatientId(orderId.Value));

                    using (var accountManagementPatientForm = new AccountManagementPatientForm(patientId))
                    {
                        // The splash is closed before the modal account dialog opens, so it does
                        // not stay over the dialog.
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(accountManagementPatientForm, this);
                    }
                }
            }
        }
        #endregion
    }
}
