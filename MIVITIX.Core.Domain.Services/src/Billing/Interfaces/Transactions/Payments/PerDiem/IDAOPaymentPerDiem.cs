/*
 * Declares data access for per-diem billing payments, extending the generic IDAO for
 * BillingPaymentPerDiem and IDisposable. Read members return TransactionSearchPerDiemDTO rows,
 * PaymentPerDiemDTO invoice info or a PaymentPerDiemInfoDTO. Write members take a list of
 * PaymentPerDiemDTO lines together with one PaymentInfoDTO.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments.PerDiem
{
	public interface IDAOPaymentPerDiem : IDAO<BillingPaymentPerDiem>, IDisposable
	{
		IList<TransactionSearchPerDiemDTO> GetAllPayments();

		IList<PaymentPerDiemDTO> GetInvoicesInfo(IList<int> invoiceIds);

		IList<TransactionSearchPerDiemDTO> GetRelatedTransactionsById(int paymentId);

		PaymentPerDiemInfoDTO GetAllInfoPaymentMethod(int paymentId);

		/// <summary>
		/// Finds its target by a transaction id paired with a BillingTransactionTypePerDiem, while
		/// GetAllInfoPaymentMethod takes a payment id alone; UpdatePayment and UpdateAllPayments
		/// split the same way.
		/// </summary>
		PaymentPerDiemInfoDTO GetInfoByPaid(int transactionId, BillingTransactionTypePerDiem type);

		void PostPayment(IList<PaymentPerDiemDTO> param, PaymentInfoDTO info);

		void UpdateAllPayments(IList<PaymentPerDiemDTO> param, PaymentInfoDTO info, int paymentId);

		void UpdatePayment(IList<PaymentPerDiemDTO> param, PaymentInfoDTO info, int transactionId, BillingTransactionTypePerDiem type);

		IList<TransactionSearchPerDiemDTO> BuildTransactionSearchPerDiemDto(IEnumerable<BillingPaymentPerDiem> payments);
	}
}
