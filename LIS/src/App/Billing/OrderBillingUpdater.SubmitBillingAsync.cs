/*
 * Billing requests are handed to nested context objects whose work methods run on the thread pool
 * through Task.Run, while requisition processing awaits ExecuteAsync directly. The submit, retry
 * and requisition paths give their context this updater as Owner, the request, and the current
 * user id; the waive path passes only the order positions.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class OrderBillingUpdater : IDisposable
    {
        public async Task ProcessRequisitionAsync(BillingRequest request)
        {
            await this.ExecuteAsync(request);
        }

        public async Task WaiveOrdersAsync(IEnumerable<int> positions)
        {
            // The positions sequence is assigned as given and is not enumerated here.
            await Task.Run(new Action(new OrderBillingUpdater.OrderWaiveContext
            {
                OrderIds = positions
            }.WaiveOrders));
        }

        public async Task SubmitOrderBillingAsync(BillingRequest request)
        {
            // CurrentUserId is read while the context is built, before Task.Run starts, so it
            // holds the caller's user at call time.
            await Task.Run(new Action(new OrderBillingUpdater.OrderBillingBatch
            {
                Owner = this,
                Request = request,
                ContractId = UserAuthenticator.CurrentUserId
            }.SubmitOrderBilling));
        }

        public async Task RetryOrderBillingAsync(BillingRequest request)
        {
            await Task.Run(new Action(new OrderBillingUpdater.OrderBillingRetry
            {
                Owner = this,
                Request = request,
                ContractId = UserAuthenticator.CurrentUserId
            }.RetryOrderBilling));
        }

        public async Task SubmitRequisitionBillingAsync(BillingRequest request)
        {
            await Task.Run(new Action(new OrderBillingUpdater.RequisitionBillingBatch
            {
                Owner = this,
                Request = request,
                ContractId = UserAuthenticator.CurrentUserId
            }.SubmitRequisitionBilling));
        }

        private sealed partial class PositionHolder
        {
            internal bool MatchesPosition(M2MRequisitionBillingInformation billingInformation)
            {
                // True only when Position and Index are exactly equal.
                return billingInformation.Position == this.Index;
            }
        }
    }
}
