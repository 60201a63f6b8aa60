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

            // The service is disposed when this block exits, so the posting task is awaited inside
            // it.
            using (context.paymentService)
            {
                context.paymentInfo = paymentMethodEditor.PaymentMethodInfo;
                // The post runs on a worker thread; the editor is read on the UI thread before the
                // call and cleared only after the post returns.
                await Task.Run(() => context.RunPostPayment());
                paymentMethodEditor.Clear();
            }
        }

        /// <summary>
        /// Reloads every invoice in the list, then clears the row selection and the charge grid.
        /// </summary>
        private async void ReloadAllInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            List<int> ids = InvoiceList.GetAll().Select(DelegateCache.Instance.GetChargeInsuranceId).ToList();

            await SaveAdjustmentsAsync(ids);

            InvoiceGrid.UnSelectAllRow();
            ChargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async Task SaveAdjustmentsAsync(IEnumerable<int> selectedIds)
        {
            EditablePaymentContext context = new EditablePaymentContext();
            context.paymentIds = selectedIds;
            context.workflow = this;

            List<PaymentInsuranceDTO> editablePayments = InvoiceList.GetItems().Where(context.IsEditablePayment).ToList();
            context.invoiceIds = editablePayments.Select(DelegateCache.Instance.GetTransactionIdentity).ToList();

            // This opens a second splash form even when the caller has already shown one; both are
            // closed with CloseSplash.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            EditablePaymentLoader loader = new EditablePaymentLoader();
            loader.context = context;
            loader.paymentService = GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<PaymentInsuranceService>();

            using (loader.paymentService)
            {
                // In the pending state each returned invoice replaces entries that match by
                // payment; otherwise only loaded invoice infos replace entries with the same order
                // id.
                if (State == OrderStatus2.Pending)
                {
                    PaymentInsuranceEditabledDTO editable = await Task.Run(() => loader.LoadEditableTransactions());
                    List<PaymentInsuranceDTO> invoices = editable.Invoices.ToList();

                    foreach (PaymentInsuranceDTO invoice in invoices)
                    {
                        PaymentMatcher matcher = new PaymentMatcher();
                        matcher.payment = invoice;
                        // Matching entries are removed before the reloaded copies are added, so no
                        // invoice appears twice.
                        InvoiceList.RemoveAll(matcher.MatchesPayment);
                    }

                    InvoiceList.AddRange(invoices.ToList());
                }
                else if (context.invoiceIds.Any())
                {
                    IList<PaymentInsuranceDTO> invoices = await Task.Run(() => loader.LoadInvoiceInfos());

                    foreach (PaymentInsuranceDTO invoice in invoices)
                    {
                        OrderIdMatcher matcher = new OrderIdMatcher();
                        matcher.payment = invoice;
                        InvoiceList.RemoveAll(matcher.MatchesOrderId);
                    }

                    InvoiceList.AddRange(invoices.ToList());
                }

                InvoiceList.RefreshData();
                InvoiceGrid.SetRowsSelected(false);
                InvoiceGrid.UnSelectAllRow();
            }

            SplashHelper.CloseSplash(true);
        }

        private async void ApplySelection(IEnumerable<int> selectedIds)
        {
            ApplyFilterContext context = new ApplyFilterContext();
            context.selectedIds = selectedIds;

            List<PaymentInsuranceDTO> payments = InvoiceList.LoadPayments().ToList();
            // Target ids are taken from selected payments whose balance is zero.
            context.targetIds = payments
                .Where(context.IsSelectedWithZeroBalance)
                .Select(DelegateCache.Instance.GetInsuranceIdValue)
                .ToList();
            List<int> orderIds = payments
                .Where(context.IsTargetPayment)
                .Select(DelegateCache.Instance.GetOrderIdValue)
                .ToList();

            // Target payments are removed from the list before their order ids are saved and
            // errors are shown.
            InvoiceList.RemoveAll(context.IsTargetPaymentCopy);

            await SaveIdListAsync(orderIds);
            await ShowErrorsAsync(context.targetIds);
        }
    }
}
