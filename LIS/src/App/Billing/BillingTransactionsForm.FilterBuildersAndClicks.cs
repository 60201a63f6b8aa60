using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LinqKit;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class BillingTransactionsForm
    {
        /// <summary>
        /// Transactions of the clients checked in the client lookup; null when none is checked.
        /// </summary>
        private Expression<Func<vwTransactions, bool>> BuildClientFilter()
        {
            var clientIdList = new List<int>(adjustmentCodeSelector.SelectedIdsView);
            if (!clientIdList.Any())
            {
                return null;
            }

            return tran => tran.ClientId != null && clientIdList.Contains(tran.ClientId.Value);
        }

        /// <summary>
        /// Transactions of the patients checked in the patient picker; null when none is checked.
        /// </summary>
        private Expression<Func<vwTransactions, bool>> BuildPatientFilter()
        {
            var patientIdList = new List<int>(gridControl.CheckedIds);
            if (!patientIdList.Any())
            {
                return null;
            }

            return tran => tran.PatientId.HasValue && patientIdList.Contains(tran.PatientId.Value);
        }

        /// <summary>
        /// Paid or written-off transactions, with (first option) or without (second option)
        /// payments; null when no option is selected.
        /// </summary>
        private Expression<Func<vwTransactions, bool>> BuildPaymentFilter()
        {
            var paymentStatus = billToRadioGroup.SelectedIndex;
            if (paymentStatus < 0)
            {
                return null;
            }

            var transactionsExpression = new List<Expression<Func<vwTransactions, bool>>>();
            if (paymentStatus == 0)
            {
                transactionsExpression.Add(tran => (tran.InvoiceStatus == BillingInvoiceStatus.WrittenOff || tran.InvoiceStatus == BillingInvoiceStatus.Paid) && tran.Balance < tran.Amount);
                transactionsExpression.Add(transactionService.GetTransactionsWithPaymentsGreaterThanZero());
            }
            else
            {
                transactionsExpression.Add(tran => tran.InvoiceStatus == BillingInvoiceStatus.WrittenOff || tran.InvoiceStatus == BillingInvoiceStatus.Paid);
                transactionsExpression.Add(transactionService.GetTransactionsWithPaymentsEqualToZero());
            }

            return transactionsExpression.Aggregate((c, n) => c.And(n));
        }

        /// <summary>
        /// Transactions with an open balance older than the days of the selected aging option
        /// (30, 60 or 90); null when no option is selected.
        /// </summary>
        private Expression<Func<vwTransactions, bool>> BuildAgingFilter()
        {
            if (agingGroup.SelectedIndex < 0 || agingGroup.EditValue == null)
            {
                return null;
            }

            var agingDate = DateTime.Today.Subtract(TimeSpan.FromDays(Convert.ToInt32(agingGroup.EditValue)));
            return tran => tran.Balance > 0 && tran.Date < agingDate;
        }

        private void OnRemarkCodesClick(object sender, ItemClickEventArgs e)
        {
            LoadRemarkCodes();
        }

        private void OnAdjustmentCodesClick(object sender, ItemClickEventArgs e)
        {
            LoadAdjustmentCodes();
        }

        private void OnBarItemClickAsync(object sender, ItemClickEventArgs e)
        {
            ApplyCsvCodeFilter(true);
        }

        private void OnRefreshClick(object sender, ItemClickEventArgs e)
        {
            ResetSettings();
        }

        private void OnCloseClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void OnExportClickAsync(object sender, ItemClickEventArgs e)
        {
            ExportCms1500Click(sender, e);
        }

        private void OnVoidClickAsync(object sender, ItemClickEventArgs e)
        {
            VoidSelectedInvoices();
        }

        private void OnApplyItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshCustomerBalance();
        }

        private void OnResetItemClick(object sender, ItemClickEventArgs e)
        {
            ClearButtonClick(sender, e);
        }

        /// <summary>
        /// Re-bills the selected invoices when they share one bill-to party, then opens the
        /// resulting orders and reloads the grid.
        /// </summary>
        private async void OnBlockClick(object sender, ItemClickEventArgs e)
        {
            var context = new ProcessingContext
            {
                View = this,
                Transactions = GetSelectedTransactions().ToList()
            };
            if (!context.Transactions.Any() || context.Transactions.Any(context.IsDifferentBillTo))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401268), false, false, ParentFormState.Unlocked);
            context.InvoiceIds = context.Transactions.Select(transaction => transaction.Id).ToList();
            List<int> orderIds = new List<int>();
            switch (context.Transactions.First().BillTo)
            {
                case BillingType.Insurance:
                    orderIds = await Task.Run(() => context.ReBillInsuranceInvoices());
                    break;
                case BillingType.Client:
                    orderIds = await Task.Run(() => context.ReBillClientInvoices());
                    break;
                case BillingType.Patient:
                    orderIds = await Task.Run(() => context.ReBillPatientInvoices());
                    break;
            }

            if (!orderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            using (BillingOrdersForm ordersForm = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.All, true))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ordersForm, this);
                ResetSettings();
            }
        }

        /// <summary>
        /// Refunding opens the transaction's payment dialog as a Refund, the same path posting and
        /// reversing take.
        /// </summary>
        private async Task RefundTransactionAsync(TransactionSearchDTO transaction)
        {
            await SingleBillingFlow(transaction, BillingTransactionType.Refund, false);
        }

        private async Task ApplyDiscountAsync(TransactionSearchDTO transaction)
        {
            await SingleBillingFlow(transaction, BillingTransactionType.Adjustment, false);
        }

        private async Task SaveTransactionAsync(TransactionSearchDTO transaction)
        {
            await SingleBillingFlow(transaction, BillingTransactionType.Receipt, false);
        }

        private async Task ValidateTransactionAsync(TransactionSearchDTO transaction)
        {
            await SingleBillingFlow(transaction, BillingTransactionType.Invoice, false);
        }

        private async Task ProcessTransactionAsync(TransactionSearchDTO transaction)
        {
            await SingleBillingFlow(transaction, BillingTransactionType.RevenuePayment, false);
        }

        /// <summary>
        /// Opens the payment dialog of a transaction whose payment is still pending.
        /// </summary>
        private async Task SendReceiptAsync(TransactionSearchDTO transaction, bool includeAll)
        {
            await SingleBillingFlow(transaction, BillingTransactionType.Payment, includeAll);
        }
    }
}
