/*
 * Declares data access for insurance invoices. It reads invoices and charges by order, creates
 * invoices in two forms, attaches fee charges, and updates invoice and EDI statuses. It also
 * provides the lookups that feed EDI output and invoice building: billing information, ordering
 * physicians, cases and order-view invoices. It is disposable and built on
 * IDAO<BillingInvoiceInsurance>.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices
{
    /// <summary>
    /// Data Access Interface for Insurance Invoice Entity
    /// </summary> 	
    public interface IDAOInvoiceInsurance : IDAO<BillingInvoiceInsurance>, IDisposable
    {
        #region Methods

        IEnumerable<InvoiceInsuranceDTO> GetInvoicesByOrderIds(IEnumerable<int> orderids);

        Dictionary<int, List<ChargeInsuranceDTO>> GetChargesByOrderIds(IEnumerable<int> orderIds);

        void UpdateAdditionalFee(IEnumerable<int> orderids, IEnumerable<int> additionalFees);

        /// <summary>
        /// maxDx and multipleInvoices are passed on each call rather than held by the interface, so
        /// each creation can use its own values.
        /// </summary>
        IList<int> CreateInvoices(IEnumerable<InvoiceInsuranceDTO> dtos, IEnumerable<ChargeInsuranceDTO> orderCharges, int maxDx, bool multipleInvoices);

        IEnumerable<InvoiceInsuranceDTO> GetInvoiceByID(int InvoiceId);

        IEnumerable<int> GetOrderByInvoiceIds(IEnumerable<int> invoiceIds);

        IEnumerable<int> GetInvoicesIdsWithPendingReviewPayments();

        void UpdateOrderCharges(List<int> orderIds, List<ChargeInsuranceDTO> chargesDtos);

        void AddAdditionalFeeCharge(IEnumerable<InvoiceInsuranceDTO> invoices,
         IEnumerable<BillingAditionalFee> additionalsFees);

        void AddTravelFeeCharge(
         IEnumerable<InvoiceInsuranceDTO> invoices, IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees);
        void ReorderCharges(IEnumerable<ChargeInsuranceDTO> orderCharges);

        IEnumerable<int> GetInvoicesIdsByStatus(BillingInvoiceStatus[] status);

        void SetInvoiceEDIStatus(
            IEnumerable<int> invoiceIds,
            BillingInvoiceEDIStatus status);

        List<InvoiceBaseEdiDTO> GetInvoiceBaseEdiDtoByInvoiceIds(IEnumerable<int> invoiceIds);

        /// <summary>
        /// Keyed by string order codes rather than ids, unlike the other EDI lookups here.
        /// </summary>
        List<InvoiceExtraEdiDTO> GetInvoiceExtraEdiDtoByOrderCodes(IEnumerable<string> codes);

        IList<InvoiceInsuranceDTO> GetInvoicesDtoFromOrderView(IEnumerable<int> orderIds);
        IList<BasicBillingInfoDTO> GetBillingInformation(IEnumerable<int> orderIds);
        IList<OrderingPhysicianDTO> GetOrderingPhysicianByOrderId(IEnumerable<int> orderIds);
        IList<CaseOrderDTO> GetCasesByOrderId(IEnumerable<int> orderIds);

        /// <summary>
        /// The reCalculate default of false is bound at the call site from this interface
        /// declaration. Calls through this interface therefore get false when the argument is
        /// omitted, whatever default an implementing class declares.
        /// </summary>
        IList<ChargeInsuranceDTO> GetInsuranceCharges(IEnumerable<int> orderIds, bool reCalculate = false);
        IList<ChargeInsuranceDTO> GetInsuranceChargesManualMode(IEnumerable<int> orderIds,
            bool reCalculate = false);

        /// <summary>
        /// invalidOrders is an out parameter, so every implementation must assign it before
        /// returning normally, and the caller reads it after the call. Unlike CreateInvoices, there
        /// is no multipleInvoices flag here.
        /// </summary>
        IList<int> CreateInvoicesBySp(IEnumerable<InvoiceInsuranceDTO> dtos, IEnumerable<ChargeInsuranceDTO> orderCharges, int maxDiag, out List<int> invalidOrders);

        List<OrderBillingInfoEdiDTO> GetOrderBillingInfoEdiDtoByOrderIds(IEnumerable<int> orderIds);
        #endregion
    }
}
