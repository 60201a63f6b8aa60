namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;

    internal partial class PaymentInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Reminds to save before closing, as InsurancePaymentForm does: when a visible invoice row
        /// holds changes the user is asked, and answering No keeps the form open. A cancel already
        /// set by another handler is kept.
        /// </summary>
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            try
            {
                if (!e.Cancel)
                {
                    e.Cancel = InvoiceList.GetVisibleRows().Where(x => x.IsChange).Any() &&
                        NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// The invoices GetChargeIdsAsync goes on with, as PaymentPostingForm's ExcludedIdsClosure:
        /// GetInvoiceIds reads which of them another user still holds locked.
        /// </summary>
        private sealed class InvoiceIdQuery
        {
            public PaymentInsuranceForm owner;
            public List<int> invoiceIds;

            internal IEnumerable<int> GetInvoiceIds()
            {
                return owner.Controller.GetLockedIds<LockedInvoiceDTO>(invoiceIds);
            }
        }
        /// <summary>
        /// The payments and payment method PostPaymentMethodAsync posts through the payment
        /// insurance service.
        /// </summary>
        private sealed class LoadPaymentMethodContext
        {
            public List<PaymentInsuranceDTO> payments;
            public PaymentInsuranceService paymentService;
            public PaymentInfoDTO paymentInfo;

            internal void RunPostPayment()
            {
                paymentService.PostPayment(payments, paymentInfo, UserAuthenticator.CurrentUserId);
            }
        }

        /// <summary>
        /// ApplySelection's filters: target payments are the selected ones whose balance is zero.
        /// </summary>
        private sealed class ApplyFilterContext
        {
            public IEnumerable<int> selectedIds;
            public List<int> targetIds;

            internal bool IsSelectedWithZeroBalance(PaymentInsuranceDTO payment)
            {
                return selectedIds.Contains(payment.Id) && payment.Balance == decimal.Zero;
            }

            internal bool IsTargetPayment(PaymentInsuranceDTO payment)
            {
                return targetIds.Contains(payment.Id);
            }

            internal bool IsTargetPaymentCopy(PaymentInsuranceDTO payment)
            {
                return targetIds.Contains(payment.Id);
            }
        }
        /// <summary>
        /// The orders UploadPayment sent to invoicing: their payments leave the list and the
        /// locks on them are released.
        /// </summary>
        private sealed class OrderIdPairFilter
        {
            public List<int> pairOrderIds;

            internal bool MatchesFirstOrder(PaymentInsuranceDTO payment)
            {
                return pairOrderIds.Contains(payment.OrderId);
            }

            internal bool MatchesSecondOrder(PaymentInsuranceDTO payment)
            {
                return pairOrderIds.Contains(payment.OrderId);
            }
        }
        /// <summary>
        /// Saves the edited payments with the payment method read on the UI thread (as
        /// InsurancePaymentForm posts its payments).
        /// </summary>
        private static void UpdatePostedPayments(List<PaymentInsuranceDTO> payments, PaymentInfoDTO paymentInfo)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
            {
                service.UpdatePostPayments(payments, paymentInfo, UserAuthenticator.CurrentUserId);
            }
        }

        /// <summary>
        /// Refreshes the billing status of the orders behind the payments' invoices (as
        /// InsurancePaymentForm's UpdateBillingStatusForInvoices).
        /// </summary>
        private static void UpdateInvoiceBillingStatus(List<PaymentInsuranceDTO> payments)
        {
            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceService>())
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                List<int> orderIds = invoiceService.GetOrderByInvoiceIds(payments.Select(payment => payment.Id)).ToList();
                orderService.UpdateBillingStatus(orderIds);
            }
        }
    }
}
