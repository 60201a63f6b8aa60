/*
 * Handles client invoice payments by forwarding to a client-payment data access object that the
 * service creates in its constructor and disposes in Dispose. A caller can read payment info for a
 * set of invoices and then post one payment across those invoices. It can later update that
 * payment, or update all payments tied to a transaction id. It can also list transactions related
 * to an invoice and read what a transaction paid. Arguments pass through unchanged, so any checks
 * and writes happen in the data access object.
 */
#region Using Directives

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Transactions.Payments;
using System;
using System.Collections.Generic;

#endregion Using Directives

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments
{ 
    public class PaymentClientService : IDisposable
    {
        #region Private Properties

        private readonly IDAOPaymentClient _dao;

        #endregion Private Properties

        #region Public Constructors

        public PaymentClientService(string connectionString, SqlConfiguration configuration)          
        {
            _dao = new DAOPaymentClient(connectionString, configuration);
        }

        #endregion Public Constructors

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IList<PaymentClientDTO> GetInvoicesInfo(IList<int> invoiceIds)
        {
            return _dao.GetInvoicesInfo(invoiceIds);
        }

        public void PostPayment(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId)
        {
            _dao.PostPayment(param, info, currentUserId);
        }

        public void UpdatePayment(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId)
        {
            _dao.UpdatePayment(param, info, currentUserId, transactionId);
        }

        /// <summary>
        /// Takes the same arguments as UpdatePayment; the only difference is that it calls the data
        /// access object's UpdateAllPayments instead of UpdatePayment.
        /// </summary>
        public void UpdateAllPayment(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId)
        {
            _dao.UpdateAllPayments(param, info, currentUserId, transactionId);
        }

        public List<int> GetRelatedTransactionsIds(int invoiceId)
        {
            return _dao.GetRelatedTransactionsIds(invoiceId);
        }

        /// <summary>
        /// Calls the one-argument lookup on the data access object rather than the overload below,
        /// so it does not pick an allPayments value itself.
        /// </summary>
        public PaymentClientInfoDTO GetInfoByPaid(int transactionId)
        {
            return _dao.GetInfoByPaid(transactionId);
        }

        /// <summary>
        /// The allPayments flag is forwarded as given, together with the transaction id.
        /// </summary>
        public PaymentClientInfoDTO GetInfoByPaid(int transactionId, bool allPayments)
        {
            return _dao.GetInfoByPaid(transactionId, allPayments);
        }
    }
}
