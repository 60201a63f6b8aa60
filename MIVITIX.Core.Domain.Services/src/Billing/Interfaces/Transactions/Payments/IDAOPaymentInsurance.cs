/*
 * Declares insurance payment data access over BillingPayment. Reads return PaymentInsuranceDTO
 * rows by invoice id in plain, editable and imported sets, along with charge info and
 * patient-responsibility charge info. Writes post payments, update posted ones in several scopes,
 * create patient responsibility, remove on-hold payments and update imported overpayments. Four
 * writes take the invoice DTOs together with a PaymentInfoDTO and a nullable user id.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments
{
    public interface IDAOPaymentInsurance : IDAO<BillingPayment>
    {
        IList<PaymentInsuranceDTO> GetInvoicesInfo(IList<int> invoiceIds);
        IEnumerable<PaymentInsuranceDTO> GetEditableTransactionsByInvoice(IEnumerable<int> invoiceIds);
        /// <summary>
        /// billingHoldCriteria defaults to BillingHoldCriteria.ByInvoices when the caller omits it.
        /// </summary>
        IEnumerable<PaymentInsuranceDTO> GetImportedTransactions(IEnumerable<int> invoiceIds, BillingHoldCriteria  billingHoldCriteria = BillingHoldCriteria.ByInvoices);
        void PostPayment(IEnumerable<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo, int? currentUserId);
        /// <summary>
        /// allTransactions defaults to false, and the transaction type is passed alongside the id.
        /// </summary>
        PaymentInsuranceEditabledDTO GetEditableTransactions(int transactionId, BillingTransactionType transactionType, bool allTransactions = false);
        /// <summary>
        /// onHold defaults to false, so a call that omits it passes false.
        /// </summary>
        void UpdatePostPayments(IEnumerable<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo, int? currentUserId, bool onHold = false);
        void UpdatePostPaymentsAllChanges(IEnumerable<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo, int? currentUserId);
        void UpdatePaymentsAllChanges(IEnumerable<PaymentInsuranceDTO> invoices, int? currentUserId);
        /// <summary>
        /// Takes an IList and a paymentId, whereas the other update methods take an IEnumerable of
        /// invoices.
        /// </summary>
        void UpdateAllPayments(IList<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo, int? currentUserId, int paymentId);
        void CreatePatientResponsability(IEnumerable<PaymentInsuranceDTO> invoices);
        IEnumerable<PaymentChargeBasicDTO> GetChargesInfo(IEnumerable<int> chargesIds);
        /// <summary>
        /// This method and the imported variant below share inputs and outputs: both take charge
        /// ids and return ChargePatientResponsabilityDTO.
        /// </summary>
        IEnumerable<ChargePatientResponsabilityDTO> GetChargeInfoPatientResponsability(IEnumerable<int> chargeIds);
        IEnumerable<ChargePatientResponsabilityDTO> GetImportedChargeInfoPatientResponsability(IEnumerable<int> chargeIds);
        void RemoveOnHoldPayments(IEnumerable<PaymentInsuranceDTO> invoices);

        void UpdateImportedOverPayments(IEnumerable<PaymentInsuranceDTO> invoices, int? currentUserId);


    }
}
