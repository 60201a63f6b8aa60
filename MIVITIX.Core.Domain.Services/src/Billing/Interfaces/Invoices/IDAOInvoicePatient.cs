/*
 * Declares the data-access contract for patient invoices, built on the generic IDAO over
 * BillingInvoicePatient. Reads return invoice or charge DTOs, or bare id lists, keyed by order
 * ids, invoice ids or invoice status. Writes take those ids or DTOs back to change charges,
 * additional and travel fees, statuses and collection-letter levels. Filtered reads take
 * expression trees over the entity rather than plain delegates, the form a LINQ query provider can
 * inspect.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices
{
    public interface IDAOInvoicePatient : IDAO<BillingInvoicePatient>
    {
        /// <summary>
        /// Omitting billtype passes BillingType.ChargeBill, so callers who want another billing
        /// type must pass it explicitly.
        /// </summary>
        IEnumerable<InvoiceClientPatientDTO> GetInvoicesByOrderIds(IEnumerable<int> orderids, BillingType billtype = BillingType.ChargeBill);
        Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByOrderIds(IEnumerable<int> orderIds);
        /// <summary>
        /// except defaults to false, so a call that passes only the status set uses the non-except
        /// form.
        /// </summary>
        IEnumerable<InvoiceDTO> GetInvoicesPatientByStatus(IEnumerable<BillingInvoiceStatus> status, bool except = false);
        void UpdateAdditionalFee(IEnumerable<int> orderids, IEnumerable<int> additionalFees);
        /// <summary>
        /// Two overloads share this name: this one takes a single invoice id and the next takes a
        /// sequence, and both return a sequence of DTOs.
        /// </summary>
        IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(int InvoiceId);
        IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(IEnumerable<int> InvoiceIds);
        IEnumerable<int> GetOrderByInvoiceIds(IEnumerable<int> invoiceIds);
        IEnumerable<int> GetChargesByInvoiceIds(IEnumerable<int> invoiceIds);
        /// <summary>
        /// Takes invoice DTOs and their charge DTOs as two separate lists and hands back a list of
        /// ints.
        /// </summary>
        IList<int> CreateInvoices(List<InvoiceClientPatientDTO> dtos, List<ChargeClientPatientDTO> orderCharges);
        void UpdateOrderCharges(List<int> orderIds, List<ChargeClientPatientDTO> chargesDtos);
        void UpdateInvoices(IEnumerable<InvoiceClientPatientDTO> invoices);
        void AddAdditionalFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices, IEnumerable<BillingAditionalFee> additionalsFees);
        void AddTravelFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices, IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees);
        void UpdateStatus(IEnumerable<int> invoiceIds, BillingInvoiceStatus status);
        void ReorderCharges(IEnumerable<ChargeClientPatientDTO> orderCharges);
        /// <summary>
        /// Has the same default as GetInvoicesByOrderIds: BillingType.ChargeBill is used unless the
        /// caller passes another type.
        /// </summary>
        IEnumerable<InvoiceClientPatientDTO> GetPatientResponsabilityByOrderIds(IEnumerable<int> orderids, BillingType billtype = BillingType.ChargeBill);
        /// <summary>
        /// Increase and Decrease take only invoice ids, unlike UpdateCollectionLetter, which is
        /// given an explicit BillingCollectionLetterLevel.
        /// </summary>
        void IncreaseCollectionLetterLevel(IEnumerable<int> invoiceIds);
        void DecreaseCollectionLetterLevel(IEnumerable<int> invoiceIds);
        /// <summary>
        /// This method and GetAllInvoiceCollectionLetterIds take the same filter type, so one
        /// expression can drive both the DTO read and the id-only read; GetInvoices and
        /// GetInvoiceIds pair up the same way.
        /// </summary>
        IEnumerable<InvoiceCollectionLetterDTO> GetAllInvoiceCollectionLetter(Expression<Func<BillingInvoicePatient, bool>> collectionLetterFilter);
        IEnumerable<int> GetAllInvoiceCollectionLetterIds(Expression<Func<BillingInvoicePatient, bool>> collectionLetterFilter);
        void UpdateCollectionLetter(IEnumerable<int> invoiceIds, BillingCollectionLetterLevel level);
        void UpdateCollectionLetterSendingStatus(IEnumerable<int> invoiceIds, BillingSendingStatus status);
        IEnumerable<InvoiceDTO> GetInvoices(Expression<Func<BillingInvoicePatient, bool>> filter);
        IEnumerable<int> GetInvoiceIds(Expression<Func<BillingInvoicePatient, bool>> filter);

        /// <summary>
        /// Takes the same two list types as CreateInvoices but returns nothing, so callers that
        /// need the returned id list must use CreateInvoices.
        /// </summary>
        void CreatePatientInvoices(List<InvoiceClientPatientDTO> ordersParam, List<ChargeClientPatientDTO> chargesParam);
    }
}
