/*
 * Lets the user pick active, client-billed, uninvoiced orders in a dialog, saves them through
 * GetAndSaveOrders, and merges the returned invoices into the grid. The selection is capped so
 * visible plus new rows stay within MaxRowsPerLoad, and the ids of the loaded rows are then passed
 * to BeginLoading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        private async void CreateInvoicesButton_Click(object sender, EventArgs e)
        {
            ChargeIdFilter filter = new ChargeIdFilter();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            // The dialog lists only active orders whose OrderBillTo value is 1.
            Expression<Func<BillingOrderSearchDTO, bool>> predicate = order => (int)order.OrderBillTo == 1 && order.Active;
            using (BillingOrderActions ordersForm = await BillingOrderActions.CreateAsync(OrderStatus.All, BillingStatus.Uninvoiced, BillingType.Client, null, predicate, PermissionFlags2.WriteOnly | PermissionFlags2.ExecuteOnly, false))
            {
                // The splash is closed before the modal dialog opens and shown again before the
                // save.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ordersForm, this);
                filter.ChargeIds = ordersForm.GetOrderIds().ToList();
                // If nothing was chosen, the handler ends without saving.
                if (!filter.ChargeIds.Any())
                {
                    return;
                }

                List<int> elementIds = invoices.GetVisibleRows().Select(DelegateCache.Instance.GetInvoiceIdFromClient).ToList();
                // Only chosen ids not already visible in the grid count as new rows.
                List<int> elementIds2 = filter.ChargeIds.Except(elementIds).ToList();
                if (elementIds.Count + elementIds2.Count > MaxRowsPerLoad)
                {
                    // Example: with a limit of 1000, 900 visible rows and 300 chosen ids that are
                    // all new, allowed is 100 and skipped is 200, so only the first 100 new ids
                    // are saved.
                    int allowed = MaxRowsPerLoad - elementIds.Count;
                    int skipped = filter.ChargeIds.Count - allowed;
                    Form invoice = this;
                    MessageDialogs.ShowMessage(string.Format(Resources.ElementAmountRestriction1000, skipped), ReviewStage.Approved, MessageBoxButtons.OK, "", invoice);
                    filter.ChargeIds = elementIds2.Take(allowed).ToList();
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
                List<int> invoiceIds = await GetAndSaveOrders(filter.ChargeIds);
                // If the save returns no invoice ids, the grid is left unchanged.
                if (!invoiceIds.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                pendingLoads = 0;
                invoices.FilterRows(filter.ContainsChargeId);
                IList<InvoiceClientPatientDTO> list = await LoadClientOrdersAsync(invoiceIds, false);
                SplashHelper.CloseSplash(true);
                invoices.AddRange(list);
                RefreshInvoiceView();
                invoiceEditEntity.UnSelectAllRow();
                chargeEditEntity.Clear();
                // The ids of the newly added rows, taken from the loaded DTOs, are passed to
                // BeginLoading.
                List<int> elementIds3 = list.Select(DelegateCache.Instance.GetInvoiceIdFromDto).ToList();
                BeginLoading(elementIds3, true);
            }
        }
    }
}
