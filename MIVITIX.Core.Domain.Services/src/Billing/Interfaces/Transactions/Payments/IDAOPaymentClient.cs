/*
 * Declares client payment data access over BillingPayment. It reads invoice info by invoice ids
 * and posts payments from those DTOs plus a shared PaymentInfoDTO and a nullable user id. It also
 * updates existing payments by transaction id and reads paid info back.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments
{
    public interface IDAOPaymentClient : IDAO<BillingPayment>
    {
        IList<PaymentClientDTO> GetInvoicesInfo(IList<int> invoiceIds);
        void PostPayment(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId);
        /// <summary>
        /// UpdateAllPayments and UpdatePayment have identical signatures, so only the name tells
        /// which update is called.
        /// </summary>
        void UpdateAllPayments(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId);
        void UpdatePayment(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId);

        PaymentClientInfoDTO GetInfoByPaid(int transactionId);
        /// <summary>
        /// Adds the allPayments flag to the one-argument overload above.
        /// </summary>
        PaymentClientInfoDTO GetInfoByPaid(int transactionId, bool allPayments);
        List<int> GetRelatedTransactionsIds(int invoiceId);
    }
}
