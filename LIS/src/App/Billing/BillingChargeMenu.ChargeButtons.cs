/*
 * Button handlers for the billing charge form. ApplyChargesAsync fetches charges for order ids,
 * attaches them to the matching visible invoice rows and refreshes the invoice view. The
 * read-message handler runs three service calls in turn on rows with Charge status, then reloads
 * every invoice row through UpdateChargeOrderAsync. The other two handlers run a preparation step
 * on the invoice row ids before the locked splash opens, reload those orders, then clear the
 * grids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.ExpressBasicForm;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using Castle.Core.Internal;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;

namespace App.Billing
{
    internal partial class BillingChargeMenu : ScannerForm
    {
        private async Task ApplyChargesAsync(IList<int> chargeIds)
        {
            var charges = await this.GetChargesAsync(chargeIds, false);

            // An empty id list ends here, after the fetch, and the invoice view is not refreshed.
            if (!chargeIds.Any())
                return;

            foreach (var id in chargeIds)
            {
                // Ids with no visible invoice row get null and are skipped.
                var invoice = this.invoiceSource.GetVisibleRows()?.Where(x => x.OrderId == id).FirstOrDefault();

                if (invoice != null)
                {
                    invoice.Charges = charges.Where(x => x.OrderId == id).ToList();
                    // Each charge gets a back-reference to its owning invoice row.
                    invoice.Charges.ToList().ForEach(x => x.Parent = invoice);
                    invoice.OrderJobStatus = OrderRequisitionStatus.Completed;
                    invoice.LoadCharges = true;
                }
            }

            // The refresh runs once, after every matching row has been updated.
            this.InvokeOnUiThread3(this.RefreshInvoices);
        }

        async void BtnReadMessage_ClickAsync(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Only rows whose status is Charge take part.
            var selectedOrders = this.chargeSource.GetRows().Where(x => x.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Charge).ToList();
            // Distinct keeps one id per order, so three charges on order 7 and one on order 9 give
            // [7, 9].
            var orderIds = selectedOrders.Select(x => x.OrderId).Distinct().ToList();

            // Each service is created from the provider and disposed after its call. The three
            // calls run one after another, each awaited before the next starts.
            using (var perDiemServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PerDiemService>())
            {
                await Task.Run(() =>
                {
                    perDiemServices.AddToPerDiem(selectedOrders);
                });
            }

            using (var invoiceChargeServices = GlobalConfiguration
                     .Current.Services
                     .Get<IProviderService>()
                     .Create<InvoiceChargeServices>())
            {
                await Task.Run(() =>
                {
                    invoiceChargeServices.SetChargePerdiem(selectedOrders.Select(x => x.LisId));
                });
            }

            using (var billingOrderService = GlobalConfiguration
                     .Current.Services
                     .Get<IProviderService>()
                     .Create<BillingOrderService>())
            {
                await Task.Run(() =>
                {
                    billingOrderService
                        .UpdateBillingStatus(orderIds);
                });
            }

            // The reload covers all invoice rows, not only the orders changed above.
            await this.UpdateChargeOrderAsync(this.invoiceSource.GetRows().Select(x => x.OrderId).ToList(), false);

            SplashHelper.CloseSplash(true);
        }

        async void DeleteSelectedOrdersButton_ClickAsync(object sender, EventArgs e)
        {
            // Ids are read before the case-link step so that step and the reload use the same set.
            var selectedOrders = this.invoiceSource.GetRowIds().ToList();

            await CaseLinkHelpers.LinkOrderCasesAsync(this, selectedOrders.ToArray());

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.UpdateChargeOrderAsync(selectedOrders, false);

            // Selection and the charge grid are cleared only after the reload has finished.
            this.invoiceGrid.UnSelectAllRow();
            this.chargeGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        async void BtnUpdate_Click(object sender, EventArgs e)
        {
            var orderIds = this.invoiceSource.GetRowIds().ToList();

            // Documents are selected for the same ids before the splash locks the form.
            ExpressDocumentHelper.SelectOrdersDocuments(orderIds, this, null);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.UpdateChargeOrderAsync(orderIds, false);

            this.invoiceGrid.UnSelectAllRow();
            this.chargeGrid.Clear();

            SplashHelper.CloseSplash(true);
        }
    }
}
