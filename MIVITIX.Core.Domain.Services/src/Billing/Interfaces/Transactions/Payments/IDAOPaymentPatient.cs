/*
 * Declares patient payment data access over BillingPayment, naming the entity by its
 * namespace-qualified path. It covers invoice info reads, payment posting, updates by transaction
 * id, paid-info reads and related transaction ids per invoice.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments
{
    public interface IDAOPaymentPatient : IDAO<Data.Entities.Billing.Transactions.Payments.BillingPayment>
    {
        IList<PaymentPatientDTO> GetInvoicesInfo(IList<int> invoiceIds);
        /// <summary>
        /// Unlike the client PostPayment, this one also takes order ids.
        /// </summary>
        void PostPayment(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, IEnumerable<int> orderids);
        void UpdateAllPayments(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId);
        void UpdatePayment(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId);
        PaymentPatientInfoDTO GetInfoByPaid(int transactionId);
        PaymentPatientInfoDTO GetInfoByPaid(int transactionId, bool allPayments);
        List<int> GetRelatedTransactionsIds(int invoiceId);
        /// <summary>
        /// Takes the same DTO list, payment info and user id as PostPayment but no order ids.
        /// </summary>
        void PatientPostPayment(IList<PaymentPatientDTO> paymentsDto, PaymentInfoDTO payInfo, int? currentUserId);
    }
}
