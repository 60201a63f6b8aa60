/*
 * Opens follow-up screens for the invoice rows shown in this payment insurance form, and runs
 * background lookups that support them. OpenOrderTransactions starts from the first row's order.
 * It loads that order's transaction ids and related ids on worker threads, then opens a
 * transactions dialog filtered to those ids. ScanSelectedOrders sends every row's order id to an
 * orders form with the Scanned status. GetChargeIdsAsync drops ids that GetLockedInvoicesAsync
 * reports, shows errors for them and queries the rest. CreateAsync builds a form and runs a
 * transaction action for it off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        private async void OpenOrderTransactions()
        {
            var loader = new OrderTransactionLoader();
            // Only the first row is considered, even when several rows are listed.
            loader.Insurance = InvoiceList.GetRows().FirstOrDefault();

            // Resource placeholder texts count as no order, and returning here comes before the
            // splash is shown, so no splash has to be closed.
            if (loader.Insurance == null ||
                string.IsNullOrEmpty(loader.Insurance.OrderCode) ||
                loader.Insurance.OrderCode.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) ||
                loader.Insurance.OrderCode.Equals(LIS.Properties.Resources.EmptyPaymentFieldText))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Unlocked);

            // The service stays open until the dialog below is closed, because both awaited loader
            // calls run inside this block.
            using (loader.TransactionService =
                MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                    .Get<IProviderService>()
                    .Create<TransactionService>())
            {
                IList<int> orderTransactionIds = await Task.Run(new Func<IList<int>>(loader.GetOrderTransactionIds));
                // The dialog's filter predicate reads the ids from the loader, so they must be
                // stored before the form is built.
                loader.OrderTransactionIds = orderTransactionIds;

                List<int> toBeScannedIds = await Task.Run(new Func<List<int>>(loader.GetRelatedTransactionIds));

                using (var transactionsForm = new BillingTransactionsForm(
                    true,
                    transaction => loader.OrderTransactionIds.Contains(transaction.Id),
                    false,
                    false,
                    BillingTransactionsForm.FormKinds.Off,
                    false,
                    toBeScannedIds))
                {
                    transactionsForm.SetDefaultMode();

                    // The splash is closed just before the modal dialog opens so it does not stay
                    // over it.
                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(transactionsForm, ParentForm);
                }
            }
        }

        private async void ScanSelectedOrders()
        {
            List<PaymentInsuranceDTO> list = InvoiceList.GetRows().ToList();

            if (!list.Any())
                return;

            // One id is taken per row, so duplicate orders stay in the list.
            var selectedConsignationIds = list
                .Select<PaymentInsuranceDTO, int>(DelegateCache.Instance.GetOrderIdentifier)
                .ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Unlocked);

            using (BillingOrdersForm scanningForm = await BillingOrdersForm.ProcessOrdersAsync(selectedConsignationIds,
                BillingStatus.Scanned, false))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(scanningForm, this);
            }
        }

        private async Task<IEnumerable<int>> GetChargeIdsAsync(IEnumerable<int> ids)
        {
            var query = new InvoiceIdQuery();
            query.owner = this;

            if (!ids.Any())
                return Enumerable.Empty<int>();

            // Keys of the returned dictionary are treated as locked invoice ids.
            Dictionary<int, string> existsIds = await GetLockedInvoicesAsync(ids);

            query.invoiceIds = ids.ToList();
            // Example: ids {1, 2, 3} with 2 locked leave invoiceIds {1, 3}, and an error is shown
            // for 2.
            if (existsIds.Any())
            {
                var lockedIds = existsIds.Keys.Distinct();
                query.invoiceIds = ids.Except(lockedIds).ToList();
                ShowConcurrencyErrors(existsIds);
            }

            await Task.Run(new Func<IEnumerable<int>>(query.GetInvoiceIds));
            return query.invoiceIds;
        }

        private async Task<Dictionary<int, string>> GetLockedInvoicesAsync(IEnumerable<int> ids)
        {
            // The form is passed as owner to the closure, which runs on a thread-pool thread.
            return await Task.Run(new Func<Dictionary<int, string>>(new DictionaryClosure
            {
                owner = this,
                invoiceIds = ids
            }.GetLockedInvoices));
        }

        public static async Task<PaymentInsuranceForm> CreateAsync(int transactionId, BillingTransactionType transactionType, bool includeVoided)
        {
            var action = new PostTransactionAction();
            action.TransactionId = transactionId;
            action.TransactionType = transactionType;
            action.IsPosted = includeVoided;
            // The form is constructed on the calling thread before the action moves to a worker
            // thread.
            action.Owner = new PaymentInsuranceForm();

            await Task.Run(new Action(action.PostTransaction));

            return action.Owner;
        }
    }
}
