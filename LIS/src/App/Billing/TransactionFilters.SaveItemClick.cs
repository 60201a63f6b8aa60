/*
 * Rebills the transactions selected in the grid when the Save item is clicked, then shows the
 * resulting orders. The selection is checked first, a wait screen opens, and the rebill runs off
 * the UI thread. The orders form then opens as a dialog, and the grid refreshes afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        private async void SaveItemClick(object sender, ItemClickEventArgs e)
        {
            InvoiceRebiller rebiller = new InvoiceRebiller();
            rebiller.Workflow = this;
            rebiller.Transactions = GetSelectedTransactions().ToList();
            // Nothing happens if the selection is empty, holds an active transaction, holds one
            // that IsOtherBillTo flags, or has several client-billed transactions, so a client
            // rebill takes exactly one transaction.
            if (!rebiller.Transactions.Any()
                || rebiller.Transactions.Any((TransactionSearchDTO transaction) => transaction.Active)
                || rebiller.Transactions.Any(rebiller.IsOtherBillTo)
                || (rebiller.Transactions.Count > 1 && rebiller.Transactions.First().BillTo == BillingType.client))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401268), false, false, ParentFormState.Unlocked);
            List<int> list = new List<int>();
            rebiller.InvoiceIds = rebiller.Transactions.Select((TransactionSearchDTO transaction) => transaction.Id).ToList();
            // Only the first transaction's BillTo picks the rebill method; any other value leaves
            // list empty.
            switch (rebiller.Transactions.First().BillTo)
            {
                case BillingType.insurance:
                    list = await Task.Run(() => rebiller.ReBillInsurance());
                    break;
                case BillingType.client:
                    list = await Task.Run(() => rebiller.ReBillClient());
                    break;
                case BillingType.patient:
                    list = await Task.Run(() => rebiller.ReBillPatient());
                    break;
            }

            // When no orders come back, this closes the wait screen opened above and returns.
            if (!list.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            using (BillingOrdersForm ordersForm = await BillingOrdersForm.ProcessOrdersAsync(list, BillingStatus.All, true))
            {
                // The splash stays up while ProcessOrdersAsync builds the form, and closes before
                // the dialog opens.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ordersForm, this);
                RefreshGrid();
            }
        }
    }
}
