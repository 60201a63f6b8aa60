/*
 * Four async void handlers drive bulk billing work for the orders grid. The mass update shows a
 * splash, opens an order-entry dialog, and once it closes, reads the chosen IDs and replaces the
 * matching grid rows with freshly fetched orders. The transaction view takes the first selected
 * row, loads its transaction IDs off the UI thread, and shows them in a filtered dialog. Both
 * submit handlers disable their button, then build and validate a request; they re-enable it only
 * if that fails, and otherwise hand the order IDs to a batch saver with different completion
 * handlers.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillingOrdersForm : ScannerForm
    {
        private async void MassBillingUpdate()
        {
            var updateState = new MassUpdateState();
            string caption = string.Empty;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
            // The caption stays empty unless the status is Pending.
            if (billingStatus == BillingStatus.Pending)
                caption = Resources.MassiveBillingInfoUpdate;

            using (OrderEntryForm2 batch = await OrderEntryForm2.LoadOrdersAsync(OrderStatus.All, billingStatus, caption))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(batch, this);
                // The splash is reopened after the dialog closes, so reading IDs and fetching
                // orders happen behind it.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(347991), false, true, ParentFormState.Unlocked);

                IEnumerable<int> selectedIds = await batch.LoadSelectedIds();
                updateState.OrderIds = selectedIds.ToList();
                // With nothing chosen, the splash closes and the grid is left unchanged.
                if (!updateState.OrderIds.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                IList<BillingOrderSearchDTO> orders = await FetchOrdersAsync(updateState.OrderIds);
                // Matching rows are snapshotted with ToList before removal, so the row sequence
                // isn't changed while it is enumerated, and old versions go before the fetched
                // ones are appended.
                foreach (var order in orderList.GetRows().Where(updateState.Matches).ToList()) orderList.RemoveRow(order);
                orderList.AddRange(orders.ToList());
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ShowTransactions()
        {
            var filterState = new TransactionFilterState();
            filterState.SearchCriteria = orderList.GetSelectedRows3().FirstOrDefault();
            if (filterState.SearchCriteria == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The service sits in filterState for LoadTransactions to use and is disposed after
            // the dialog closes.
            using (filterState.TransactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            {
                filterState.TransactionIds = await Task.Run<IList<int>>(filterState.LoadTransactions);

                // The filter closes over filterState, so only transactions whose Id was loaded are
                // shown.
                using (var form = new BillingTransactionsForm(true, t => filterState.TransactionIds.Contains(t.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    form.SetDefaultMode();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, this);
                }
            }
        }

        private async void SubmitSelected()
        {
            // The button is not re-enabled here after a successful submit.
            buttonSubmit.Enabled = false;
            BillingRequest request = BuildBillingRequest();
            if (!await ValidateAndSubmitAsync(request))
            {
                buttonSubmit.Enabled = true;
                return;
            }

            BatchSaver2 saver = new BatchSaver2(this, 200, null, null, 1);
            // On completion this runs OnBillOrdersItemClick, whereas SubmitAll runs
            // ClearSelection.
            saver.SaveCompleted += OnBillOrdersItemClick;
            saver.SaveItems(request.OrderIds, ids => ApplyBillingInfo(request, ids));
        }

        private async void SubmitAll()
        {
            buttonSubmitAll.Enabled = false;
            BillingRequest request = BuildBillingRequest();
            if (!await ValidateAndSubmitAsync(request))
            {
                buttonSubmitAll.Enabled = true;
                return;
            }

            BatchSaver2 saver = new BatchSaver2(this, 200, null, null, 1);
            saver.SaveCompleted += ClearSelection;
            // Each group of IDs from the saver is applied with the same request.
            saver.SaveItems(request.OrderIds, ids => ApplyBillingInfo(request, ids));
        }
    }
}
