/*
 * Disposable contract of order billing operations. It covers two overloads of billing info
 * updates, billing status updates for order ids, re-billed orders or invoices and charges, charge
 * status changes, restoring waived charges, patient reads, and an update by date range. All
 * methods return nothing except the patient reads and the date-range update, which returns an int
 * list.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry
{
    public interface IBillingOrderServices : IDisposable
    {
        void UpdateOrderBillingInfo(IEnumerable<int> orderIds, BillingType billTo, BillingUpdateMode billingMode,
            int? billTypeId, int? payerId);

        /// <summary>
        /// Same as the first overload but without a BillingUpdateMode argument.
        /// </summary>
        void UpdateOrderBillingInfo(IEnumerable<int> orderIds, BillingType billTo, int? billTypeId, int? payerId);

        void UpdateBillingStatus(IEnumerable<int> orderIds);

        void UpdateBillingStatusForReBillOrders(IEnumerable<int> orderIds);
        
        /// <summary>
        /// Takes charge ids and order ids as separate sequences, with one new BillingChargeStatus
        /// for the call.
        /// </summary>
        void SetChargeStatus(IEnumerable<int> chargesIds, BillingChargeStatus newChargeStatus, IEnumerable<int> orderIds);

        void RestoreWaivedOrderCharges(IEnumerable<int> orderIds);

        /// <summary>
        /// This UpdateBillingStatus overload works from InvoiceDTO items and an IList of
        /// ChargeBaseDTO, not from order ids.
        /// </summary>
        void UpdateBillingStatus(IEnumerable<InvoiceDTO> invoices, IList<ChargeBaseDTO> charges);

        /// <summary>
        /// Selects by one client id and a start and end DateTime, not by a list of ids.
        /// </summary>
        IEnumerable<PatientBillingUpdateByDateDTO> GetPatients(int clientId, DateTime startDate, DateTime endDate);

        IEnumerable<PatientBillingUpdateByDateDTO> GetPatientByIds(IEnumerable<int> ids);

        /// <summary>
        /// Takes a BillingOrderDateDTO in place of order ids and, unlike the other updates here,
        /// returns an IList&lt;int&gt;.
        /// </summary>
        IList<int> UpdateOrderBillingByDate(BillingOrderDateDTO billingConfig, BillingType billto,
            BillingUpdateMode billingMode,
            int? billTypeId, int? payerId);

        void UpdateChargesAndBillingSatus(IEnumerable<int> orderIds);
    }
}
