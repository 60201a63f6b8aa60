using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Reload request of the charge grid: reruns the load of the listed invoices
        /// (RefreshInvoices, as the toolbar refresh does).
        /// </summary>
        private void OnFormLoadAsync(object sender, EventArgs e)
        {
            RefreshInvoices();
        }

        /// <summary>
        /// Sets the status of the given charges off the UI thread through ChargeStatusContext (as
        /// InvoiceForm2's overload).
        /// </summary>
        private Task SetChargeStatusAsync(IEnumerable<int> chargeIds, BillingChargeStatus status)
        {
            var context = new ChargeStatusContext { chargeIds = chargeIds, chargeStatus = status };
            return Task.Run(new Action(context.UpdateChargeStatus));
        }

        /// <summary>
        /// Bulk billing status update of the given orders off the UI thread through
        /// BillingOrderStatusContext (as InvoiceForm2's QueueChargesAsync).
        /// </summary>
        private Task SaveChargeIdsAsync(IEnumerable<int> orderIds)
        {
            var context = new BillingOrderStatusContext { chargeIds = orderIds };
            return Task.Run(new Action(context.BulkUpdateBillingStatus));
        }

        // Physician assignment of SaveChargesAsync: the charges themselves go through
        // OrderingPhysicianContext (ChargeService, by charge id), additional fee and travel fee
        // charges also through their fee services (by order id and fee ids = ChargeId).

        private Task ProcessIdsAsync(IEnumerable<int> chargeIds, int physicianId)
        {
            var context = new OrderingPhysicianContext { orderIds = chargeIds, physicianId = physicianId };
            return Task.Run(new Action(context.UpdateOrderingPhysician));
        }

        private Task ProcessRangeAsync(int orderId, IEnumerable<int> feeIds, int physicianId)
        {
            var context = new AdditionalFeePhysicianContext { orderId = orderId, feeIds = feeIds, physicianId = physicianId };
            return Task.Run(new Action(context.UpdateAdditionalFeePhysician));
        }

        private Task ProcessPageAsync(int orderId, IEnumerable<int> feeIds, int physicianId)
        {
            var context = new ProcessPageClosure { orderId = orderId, feeIds = feeIds, physicianId = physicianId };
            return Task.Run(new Action(context.UpdateTravelFeePhysician));
        }

        private static int GetChargeKey(ChargeInsuranceDTO charge) => charge.Id;

        private static int GetOrderIdOfCharge(ChargeInsuranceDTO charge) => charge.OrderId;

        private static int GetChargeNumber(ChargeInsuranceDTO charge) => charge.ChargeId;

        private static int GetChargeRef(ChargeInsuranceDTO charge) => charge.ChargeId;

        private static bool IsChargeTypeTwo(ChargeInsuranceDTO charge) => charge.ChargeType == BillingCharge.AdditionalFee;

        private static bool IsChargeTypeEight(ChargeInsuranceDTO charge) => charge.ChargeType == BillingCharge.TravelFee;
    }
}
