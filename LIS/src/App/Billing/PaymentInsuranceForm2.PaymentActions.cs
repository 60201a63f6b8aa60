/*
 * Three async UI actions work on the rows of the insurancePayments grid. AddPayment runs posting
 * rules over every row on a worker thread, saves the payments that matched, sends one notification
 * mail per distinct case and resets the grid selections. RefundPayment resolves the first row's
 * order code to an order id and opens a ChargeOrderForm for it. ExportPayments gathers that
 * order's transaction ids and opens a BillingTransactionsForm filtered to them. The services that
 * RefundPayment and ExportPayments create are disposed by their using blocks after the dialog
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Views.Billing;


namespace App.Billing
{
    internal partial class PaymentInsuranceForm2
    {
        /// <summary>
        /// Being async void, this method cannot be awaited by its caller, and an exception thrown
        /// after an await is raised on the UI synchronization context.
        /// </summary>
        private async void AddPayment()
        {
            var closure = new PaymentRunClosure();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // The rows are copied into a list on the UI thread before Task.Run, so the background
            // rule pass works on that list rather than on the grid.
            closure.Payments = insurancePayments.GetRows().ToList();

            List<PaymentRuleMatch> paymentMatchList =
                await Task.Run<List<PaymentRuleMatch>>(closure.ApplyPostingRules);

            var matchedPayments =
                paymentMatchList.Select(paymentRuleMatch => paymentRuleMatch.Payment)
                    .ToList();

            // This sequence is lazy, so the ids are read only when SelectRows enumerates it, after
            // the updates and mails.
            IEnumerable<int> insuranceIds = matchedPayments.Select(DelegateCache.Instance.GetPaymentId);

            // When no payment matched, the update call is skipped.
            if (matchedPayments.Any())
            {
                await UpdatePaymentsAsync(matchedPayments);
            }

            // Distinct ensures that a case reached by several matches gets one mail. For example,
            // matches yielding cases 7, 7 and 9 send two mails, one at a time.
            var caseIds = paymentMatchList.SelectMany(DelegateCache.Instance.GetCaseIds).Distinct();

            foreach (var caseId in caseIds)
            {
                await CaseMailBuilder.SendNotificationMail(caseId, CaseNotificationType.AutoMatched);
            }

            insurancePayments.SelectRows(insuranceIds);
            insuranceGrid.UnSelectAllRow();
            chargesGrid2.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async void RefundPayment()
        {
            var capture = new FirstInsuranceCapture();
            // Only the first row is used.
            capture.payment = insurancePayments.GetRows().FirstOrDefault();

            // The method returns without a splash or lookup when there is no row, or when the
            // order code is empty or equals either empty-field resource text.
            if (capture.payment == null ||
                string.IsNullOrEmpty(capture.payment.OrderCode) ||
                capture.payment.OrderCode.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) ||
                capture.payment.OrderCode.Equals(LIS.Properties.Resources.EmptyPaymentFieldText))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Unlocked);
            capture.orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();

            using (capture.orderService)
            {
                // The splash closes before the result is checked, and an id of 0 ends the method
                // without opening a dialog.
                int orderId = await Task.Run<int>(capture.GetOrderIdByCode);
                SplashHelper.CloseSplash(true);

                if (orderId == 0)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                // CloseSplash runs only after ShowDialogTracked returns.
                using (ChargeOrderForm form = await ChargeOrderForm.CreateAsync(orderId, true))
                {
                    WinFormsHelpers.ShowDialogTracked(form, this);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void ExportPayments()
        {
            var capture = new FilterCapture();
            capture.payment = insurancePayments.GetRows().FirstOrDefault();

            if (capture.payment == null ||
                string.IsNullOrEmpty(capture.payment.OrderCode) ||
                capture.payment.OrderCode.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) ||
                capture.payment.OrderCode.Equals(LIS.Properties.Resources.EmptyPaymentFieldText))
            {
                return;
            }

            capture.transactionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>();

            using (capture.transactionService)
            {
                // Both id lookups run on worker threads and are awaited one after the other.
                capture.transactionIds = await Task.Run<IList<int>>(capture.GetOrderTransactionIds);
                List<int> invoiceTransactionIds = await Task.Run<List<int>>(capture.GetInvoiceTransactionIds);

                // The lambda reads the ids from the capture object each time the filter is
                // evaluated.
                Expression<Func<vwTransactions, bool>> filter =
                    transaction => capture.transactionIds.Contains(transaction.Id);

                // The dialog gets the filter plus the invoice transaction ids, and its owner is
                // ParentForm rather than this control.
                using (var form = new BillingTransactionsForm(true, filter, false, false, BillingTransactionsForm.FormKinds.Off, false, invoiceTransactionIds))
                {
                    form.SetDefaultMode();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, this.ParentForm);
                }
            }
        }
    }
}
