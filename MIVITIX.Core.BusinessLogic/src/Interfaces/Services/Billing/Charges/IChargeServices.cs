/*
 * Charge maintenance contract covering bulk charge and status updates, lookups by one order, many
 * orders or invoices, and creation of patient-responsibility charges from charge and payment ids.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface IChargeServices : IDisposable
    {
        void UpdateCharges(IEnumerable<ChargeDTO> currentCharges);
        void UpdateStatus(IEnumerable<int> ids, BillingChargeStatus status);
        IList<ChargeBaseDTO> GetChargesByOrderId(int orderId);
        IList<ChargeBaseDTO> GetChargesByOrderIds(IEnumerable<int> orderIds);
        /// <summary>
        /// forceRecalculateCharges defaults to false, so callers must pass true explicitly to set
        /// it.
        /// </summary>
        IList<ChargeOrderDTO> GetChargesByOrder(int orderId, bool forceRecalculateCharges = false);
        void UpdatePendingStatus(IEnumerable<int> ids);
        void CreateChargesPatientResponsibility(IEnumerable<int> chargeIds, IEnumerable<int> paymentIds);
        IEnumerable<ChargeBaseDTO> GetChargesByInvoiceIds(IEnumerable<int> invoiceIds);
    }
}
