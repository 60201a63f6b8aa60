/*
 * Loads invoices and orders into the invoice form, assigns a travel fee to the orders in the
 * invoices grid, and changes the status of grid charges. The travel fee and charge status methods
 * show a locked splash, await their work in sequence, rerun rules for the affected orders, and
 * then close the splash.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        private async Task LoadInvoiceClientPatientsIdsAsync(IEnumerable<int> invoiceIds)
        {
            // Invoice ids are loaded only while the form is in Add status; in any other status the
            // call does nothing.
            if (formStatus != LIS.Express.Forms.Billing.Enums.InvoiceFormStatus.Add) return;

            var SelectedIds = invoiceIds.ToList();

            if (!SelectedIds.Any()) return;

            // pendingLoads is reset to zero before the fetch and the later BeginLoading call.
            pendingLoads = 0;

            var Invoices = await LoadClientOrdersAsync(SelectedIds, false);

            // Grid rows are replaced through InvokeOnUiThread3 so the controls are touched from
            // the UI thread.
            InvokeOnUiThread3(() => ReplaceInvoiceRows(Invoices, SelectedIds));

            // Ids come from the loaded invoices rather than the request, so a requested id that
            // returns no invoice is not passed to BeginLoading.
            var ids = Invoices.Select(invoice => invoice.InvoiceId).ToList();
            BeginLoading(ids, true);
        }

        private async Task LoadClientPatientInvoicesIdsAsync(IEnumerable<int> patientIds)
        {
            var ClientPatientINVDTOs = await LoadClientOrdersAsync(patientIds.ToList(), false);

            SetInvoicesAndRun(patientIds, ClientPatientINVDTOs, false);
        }

        private async void AssignTravelFeeToSelectedOrders(StatusEventArgs fee)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Locked);

            var OrderIds = invoices.GetRowIds().ToList();
            // fee.Code carries the billing units and fee.Count the travel fee id; this single fee
            // entry is applied to every order id in the grid.
            var billingUnits = fee.Code;
            var travelFeeId = fee.Count;
            var TravelFees = new List<M2MBillingTravelFeeOrderDTO>
            {
                new M2MBillingTravelFeeOrderDTO { TravelFeeId = travelFeeId, BillingUnits = billingUnits }
            };

            // The assignment finishes before the splash text changes and rules run for the same
            // orders.
            await Task.Run(new TravelFeeAssignment { OrderIds = OrderIds.ToList(), TravelFees = TravelFees }.AssignTravelFees);

            SplashHelper.CloseSplash(true);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Locked);

            await RunRulesAsync(OrderIds, true);

            invoiceEditEntity.UnSelectAllRow();
            chargeEditEntity.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async Task ProcessOrdersAsync(IEnumerable<int> OrderIds)
        {
            // Empty input returns without starting a background task.
            if (!OrderIds.Any()) return;

            await Task.Run(new FilterContext { Form = this, OrderIds = OrderIds.ToList() }.GetOrderIds);
        }

        private async Task SetChargeStatusAsync(BillingChargeStatus status)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Locked);

            // Distinct keeps one entry per order, so charges on orders 5, 5 and 7 give [5, 7] for
            // queuing and rules.
            var orderIds = charges.GetRows()
                .Select(charge => charge.OrderId)
                .Distinct()
                .ToList();
            var chargeIds = charges.GetRowIds().ToList();

            await SetChargeStatusAsync(chargeIds, status);
            await QueueChargesAsync(orderIds);
            await RunRulesAsync(orderIds, true);

            RefreshInvoiceView();
            SplashHelper.CloseSplash(true);
        }
    }
}
