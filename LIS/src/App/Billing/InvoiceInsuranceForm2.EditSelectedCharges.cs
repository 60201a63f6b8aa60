/*
 * Four form handlers each lock the form behind a splash screen, run an edit or status change on
 * charges or billing orders, and then reload or filter the invoice grid. The two edit handlers
 * pass the current invoice row ids to a selection dialog and reload those same invoices when it
 * returns true. The update handler changes charge status in the background, reloads the invoices,
 * and then updates billing orders only for invoices whose charges all match. The waive handler
 * waives charges for the grid's orders in the background and then filters the grid by the same
 * order list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.LIS.Environment;

namespace App.Billing {
    internal partial class InvoiceInsuranceForm2 : ScannerForm {
        private async void EditProcedures() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);
            // Ids are taken before the dialog opens, so the reload below covers the same invoices
            // the user was editing.
            int[] ids = invoiceGrid.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditProcedureSelection(this, ids)) {
                return;
            }
            // The splash is shown again with different arguments for the reload phase.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await LoadInvoicesAsync(ids);
            SplashHelper.CloseSplash(true);
        }

        private async void EditOrderTests() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);
            int[] ids = invoiceGrid.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrderTestSelection(this, ids)) {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await LoadInvoicesAsync(ids);
            SplashHelper.CloseSplash(true);
        }

        private async void UpdateSelectedCharges() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Locked);
            ChargeStatusUpdate update = new ChargeStatusUpdate();
            // Both services are disposed when these using blocks end, which is after both awaited
            // background updates and the reload have finished.
            using (update.ChargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (update.BillingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>()) {
                // Invoice ids are captured before the charge update so the reload covers the same
                // rows.
                List<int> invoiceIds = invoiceGrid.GetRowIds().ToList();
                update.ChargeIds = chargeGrid2.GetRowIds().ToList();
                await Task.Run(update.UpdateChargeStatus);
                await LoadInvoicesAsync(invoiceIds);
                // This runs after the reload, so the match test sees the updated charge statuses.
                update.BillingOrderIds = invoiceGrid.GetRows().Where(DelegateCache2.Instance.AllChargesMatchStatus).Select(DelegateCache2.Instance.GetInvoiceRowId).ToList();
                // With no matching invoices, billing orders are left alone and the grid stays as
                // reloaded.
                if (update.BillingOrderIds.Any()) {
                    await Task.Run(update.UpdateBillingOrderStatus);
                    invoiceGrid.FilterRows(update.ContainsBillingOrderId);
                    chargeGrid.UnSelectAllRow();
                    expressGrid.Clear();
                    RefreshGrid();
                }
                // A refresh is scheduled whether or not any billing orders were updated.
                ScheduleRefresh();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void WaiveSelectedCharges() {
            InsuranceInvoiceBatch batch = new InsuranceInvoiceBatch();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209), false, false, ParentFormState.Locked);
            batch.OrderIds = invoiceGrid.GetRows().Select(DelegateCache2.Instance.GetInvoiceId).ToList();
            ChargeWaiver waiver = new ChargeWaiver();
            // The batch doubles as the waiver's order filter, so one id list drives both the
            // waiver and the grid filter below.
            waiver.OrderIdFilter = batch;
            using (waiver.Charges = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (waiver.OrderBilling = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>()) {
                await Task.Run(waiver.WaiveAndUpdateBilling);
            }
            // This runs after both services have been disposed.
            invoiceGrid.FilterRows(batch.ContainsOrderId);
            SplashHelper.CloseSplash(true);
        }
    }
}
