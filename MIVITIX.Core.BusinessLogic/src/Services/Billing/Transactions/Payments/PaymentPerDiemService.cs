/*
 * Passes per-diem payment work straight to a DAOPaymentPerDiem built from the connection string
 * and configuration. Each method forwards its arguments unchanged, and Dispose disposes the DAO.
 * Unlike the patient service, none of these calls take a current user id.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments.PerDiem;
using MIVITIX.Core.Domain.Services.Billing.Transactions.Payments.PerDiem;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments
{
    public class PaymentPerDiemService : IDisposable
    {
        /// <summary>
        /// Created in the constructor and owned by this service, and disposed with it.
        /// </summary>
        private readonly IDAOPaymentPerDiem _dao;

        public PaymentPerDiemService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOPaymentPerDiem(connectionString, configuration);
        }

        #region IDisposable Support

        public void Dispose()
        {
            _dao?.Dispose();
        }

        #endregion

        public IList<PaymentPerDiemDTO> GetInvoicesInfo(IList<int> invoiceIds)
        {
            return _dao.GetInvoicesInfo(invoiceIds);
        }

        public void PostPayment(IList<PaymentPerDiemDTO> param, PaymentInfoDTO info)
        {
            _dao.PostPayment(param, info);
        }

        public PaymentPerDiemInfoDTO GetAllInfoPaymentMethod(int paymentId)
        {
            return _dao.GetAllInfoPaymentMethod(paymentId);
        }

        /// <summary>
        /// The per-diem transaction type is passed to the DAO together with the transaction id.
        /// </summary>
        public PaymentPerDiemInfoDTO GetInfoByPaid(int transactionId, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionTypePerDiem type)
        {
            return _dao.GetInfoByPaid(transactionId, type);
        }

        /// <summary>
        /// The type is passed with the transaction id, the same way as in GetInfoByPaid.
        /// </summary>
        public void UpdatePayment(IList<PaymentPerDiemDTO> param, PaymentInfoDTO info, int transactionId, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionTypePerDiem type)
        {
            _dao.UpdatePayment(param, info, transactionId, type);
        }

        /// <summary>
        /// Keyed by a payment id with no per-diem type, unlike UpdatePayment above.
        /// </summary>
        public void UpdateAllPayments(IList<PaymentPerDiemDTO> param, PaymentInfoDTO info, int paymentId)
        {
            _dao.UpdateAllPayments(param, info, paymentId);
        }
    }
}
