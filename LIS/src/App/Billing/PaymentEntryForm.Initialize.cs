/*
 * Loads payment clients for the invoices already in the payment grid, locks sets of invoices, and
 * opens a billing-transactions dialog limited to loaded ids. The slow calls (fetch, lock, load)
 * run on thread-pool tasks while the UI awaits them. Initialize and FilterTransactions show a
 * splash form during that work.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PaymentEntryForm : ScannerForm
    {
        #region Methods

        private async Task Initialize()
        {
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Unlocked);
            var context = new ClientLoadContext();
            // The service is set on the context before Fetch runs and is disposed when this block
            // ends, so the fetch must finish inside it.
            using (context.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentClientService>())
            {
                // The current grid row ids go into the context, and only fetched clients passing
                // HasPositiveNetBalance are kept.
                context.InvoiceIds = paymentGrid.GetRowIds().ToList();
                var paymentClients = (await Task.Run(() => context.Fetch())).Where(DelegateCache.Instance.HasPositiveNetBalance).ToList();
                // Existing rows are filtered by context.Matches before the new clients are added,
                // so the added rows skip that filter.
                paymentGrid.FilterRows(context.Matches);
                paymentGrid.AddRange(paymentClients);
                gridEditor.UnSelectAllRow();
                paymentGrid.RefreshView();
                // ResetForm is skipped while isAdjusting is set.
                if (!isAdjusting) ResetForm();
                SplashHelper.CloseSplash(true);
            }
        }

        private async Task ProcessIds(IEnumerable<int> ids)
        {
            var locker = new LockedInvoiceLocker { Owner = this, InvoiceIds = ids };
            // An empty id sequence returns without starting a background task.
            if (!locker.InvoiceIds.Any()) return;
            await Task.Run(() => locker.Lock());
        }

        private async void FilterTransactions()
        {
            var context = new FilterContext { Owner = this };
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Unlocked);
            context.Ids = await Task.Run(() => context.Load());
            // The predicate keeps only transactions whose Id is among the loaded ids. The splash
            // closes just before the modal dialog opens.
            using (var form = new BillingTransactionsForm(false, t => context.Ids.Contains(t.Id), true, false, BillingTransactionsForm.FormKinds.Off, false, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }
        #endregion
    }
}
