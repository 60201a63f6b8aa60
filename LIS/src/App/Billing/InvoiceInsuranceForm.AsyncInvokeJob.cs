/*
 * Lets the user pick billing orders in a search dialog, limits how many rows the insurance list
 * may hold, filters the chosen order ids, and loads their insurance records into the list. It then
 * reloads the grids and passes the loaded order ids on to BeginLoad. A splash form covers each
 * awaited step. It is closed before the dialog opens, and again either when filtering leaves
 * nothing or once loading is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using LIS.Properties;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry46))]
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        private async void AsyncInvokeJob(object sender, EventArgs e)
        {
            ChargeIdBuffer buffer = new ChargeIdBuffer();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            // The search only offers active orders whose OrderBillTo is 0. The using block keeps
            // the dialog's actions alive until all later steps finish.
            using (BillingOrderActions orderSearch = await BillingOrderActions.CreateAsync(OrderStatus.All, BillingStatus.MedicalBilling | BillingStatus.ResubmitMedical | BillingStatus.ResubmitMedicalTransfer, BillingType.None, null, order => order.OrderBillTo == 0 && order.Active, PermissionFlags2.WriteOnly | PermissionFlags2.ExecuteOnly, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(orderSearch, this);
                buffer.InvoiceIds = orderSearch.GetOrderIds().Distinct().ToList();
                // No splash is open at this point, so returning needs no cleanup.
                if (!buffer.InvoiceIds.Any())
                {
                    return;
                }
                List<int> existingOrderOids = invoiceInsurances.GetVisibleRows().Select(invoice => invoice.InvoiceInsuranceBillingOrderOid).ToList();
                List<int> newOrderOids = buffer.InvoiceIds.Except(existingOrderOids).ToList();
                // With a limit of 10, 7 visible rows and 6 picked ids of which 5 are new,
                // remaining is 3, skipped is 6 - 3 = 3, and the first 3 new ids are kept.
                if (existingOrderOids.Count + newOrderOids.Count > MaxDisplayedCount)
                {
                    int remaining = MaxDisplayedCount - existingOrderOids.Count;
                    int skipped = buffer.InvoiceIds.Count - remaining;
                    MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, skipped), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                    buffer.InvoiceIds = newOrderOids.Take(remaining).ToList();
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
                List<int> filteredOrderOids = await FilterIdsAsync(buffer.InvoiceIds);
                if (!filteredOrderOids.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }
                processedCount = 0;
                invoiceInsurances.FilterRows(buffer.IsSelectedInvoice);
                IList<InvoiceInsuranceDTO> loadedInsurances = await GetInsurancesAsync(filteredOrderOids);
                SplashHelper.CloseSplash(true);
                invoiceInsurances.AddRange(loadedInsurances);
                ReloadAll();
                chargeGrid.UnSelectAllRow();
                invoiceGrid.Clear();
                // Ids come from the loaded records, so orders that returned no insurance data are
                // not passed to BeginLoad.
                List<int> invoices = loadedInsurances.Select((InvoiceInsuranceDTO x) => x.InvoiceInsuranceBillingOrderOid).ToList();
                BeginLoad(invoices);
            }
        }
    }
}
