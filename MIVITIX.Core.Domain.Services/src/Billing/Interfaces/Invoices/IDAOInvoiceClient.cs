/*
 * Declares data access for client invoices. It reads invoices and their ChargeClientPatientDTO
 * charges by orders or invoice id, queries by status or by a caller-built expression, creates
 * invoices from DTOs and charges, and attaches additional-fee and travel-fee charges. Grouped
 * charge reads return dictionaries with int keys, each value being a list of charges.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices
{
    /// <summary>
    /// Data Access Interface for Client Invoice Entity
    /// </summary> 	
    public interface IDAOInvoiceClient : IDAO<BillingInvoiceClient>, IDisposable
    {
        #region Methods

        IEnumerable<InvoiceClientPatientDTO> GetInvoicesByOrderIds(IEnumerable<int> orderIds);

        Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByOrderIds(IEnumerable<int> orderIds);

        Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByOrderIdsEdit(IEnumerable<int> orderIds);

        Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByInvoiceIdEdit(int invoiceId, IEnumerable<int> orderIds);

        IEnumerable<ChargeClientPatientDTO> GetChargesByInvoiceId(int invoiceId, IEnumerable<int> orderIds);

        IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(int invoiceId);

        /// <summary>
        /// Takes a sequence of statuses, whereas the insurance interface's GetInvoicesIdsByStatus
        /// takes an array. The except flag defaults to false when omitted.
        /// </summary>
        IEnumerable<InvoiceDTO> GetInvoicesClientByStatus(
            IEnumerable<BillingInvoiceStatus> status, bool except = false);

        /// <summary>
        /// The filter is an expression tree, so the caller's lambda arrives as data that a LINQ
        /// provider can translate, not as a compiled delegate. Statement-bodied lambdas cannot be
        /// converted to it and are rejected by the compiler.
        /// </summary>
        IEnumerable<InvoiceDTO> GetInvoices(
            Expression<Func<BillingInvoiceClient, bool>> filter);

        IEnumerable<int> GetInvoiceIds(
            Expression<Func<BillingInvoiceClient, bool>> filter);

        void UpdateAdditionalFee(IEnumerable<int> orderids, IEnumerable<int> additionalFees);

        IList<int> CreateInvoices(List<InvoiceClientPatientDTO> dtos, List<ChargeClientPatientDTO> orderCharges);

        void UpdateOrderCharges(List<int> orderIds, List<ChargeClientPatientDTO> chargesDtos);

        void AddAdditionalFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices,
            IEnumerable<BillingAditionalFee> additionalsFees);

        void AddTravelFeeCharge(
            IEnumerable<InvoiceClientPatientDTO> invoices, IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees);
        void ReorderCharges(IEnumerable<ChargeClientPatientDTO> orderCharges);

        #endregion
    }
}
