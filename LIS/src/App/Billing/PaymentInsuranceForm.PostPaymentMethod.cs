/*
 * Posts payments using the method chosen in the editor, saves adjustments and resets the grids,
 * and narrows the invoice list to a selection. Each operation packs its inputs into a context
 * object whose methods either do the work or serve as row predicates. Posting runs on a worker
 * thread while the payment service stays open for the whole call. The editor is cleared only after
 * posting finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        private async Task PostPaymentMethodAsync(List<PaymentInsuranceDTO> payments)
        {
            LoadPaymentMethodContext context = new LoadPaymentMethodContext();
            context.payments = payments;
            context.paymentService = GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<PaymentInsuranceService>();

            using (context.paymentService)
            {
                // The editor is read here, before Task.Run, so the worker thread never touches the
                // control itself.
                context.paymentInfo = paymentMethodEditor.PaymentMethodInfo;
                await Task.Run(() => context.RunPostPayment());
                paymentMethodEditor.Clear();
            }
        }

        private async void ReloadAllInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Only rows currently visible in the list supply ids, so rows hidden by a filter are
            // not saved.
            List<int> ids = InvoiceList.GetVisibleRows().Select(DelegateCache.Instance.GetChargeInsuranceId).ToList();

            await SaveAdjustmentsAsync(ids);

            InvoiceGrid.UnSelectAllRow();
            ChargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void ApplySelection(IEnumerable<int> selectedIds)
        {
            ApplyFilterContext context = new ApplyFilterContext();
            context.selectedIds = selectedIds;

            // The rows are read once, before filtering, so both queries below work from the same
            // full list.
            List<PaymentInsuranceDTO> payments = InvoiceList.GetRows().ToList();
            context.targetIds = payments
                .Where(context.IsSelectedWithZeroBalance)
                .Select(DelegateCache.Instance.GetInsuranceIdValue)
                .ToList();
            List<int> orderIds = payments
                .Where(context.IsTargetPayment)
                .Select(DelegateCache.Instance.GetOrderIdValue)
                .ToList();

            InvoiceList.FilterRows(context.IsTargetPaymentCopy);

            // Order ids are saved before the target ids' locks are released, and each await
            // finishes before the next call starts.
            await SaveIdListAsync(orderIds);
            await ReleaseInvoiceLocksAsync(context.targetIds);
        }
    }
}
