/*
 * Passes patient payment work straight to a DAOPaymentPatient built from the connection string and
 * configuration. Each public method forwards its arguments unchanged and returns the DAO's result,
 * so all reading and posting logic is in the DAO. Disposing the service disposes the DAO.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Transactions.Payments;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments
{
    public class PaymentPatientService: IDisposable
    {
        /// <summary>
        /// Created in the constructor and owned by this service, so it is never shared with a
        /// caller.
        /// </summary>
        private readonly IDAOPaymentPatient _dao;

        public PaymentPatientService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOPaymentPatient(connectionString, configuration);
        }

        #region IDisposable Support

        public void Dispose()
        {
            _dao?.Dispose();
        }

        #endregion

        public IList<PaymentPatientDTO> GetInvoicesInfo(IList<int> invoiceIds)
        {
            return _dao.GetInvoicesInfo(invoiceIds);
        }

        /// <summary>
        /// Only this posting method passes order ids on; PatientPostPayment below takes none.
        /// </summary>
        public void PostPayment(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, IEnumerable<int> orderids)
        {
            _dao.PostPayment(param, info, currentUserId, orderids);
        }

        public void PatientPostPayment(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId)
        {
            _dao.PatientPostPayment(param, info, currentUserId);
        }

        public void UpdatePayment(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId)
        {
            _dao.UpdatePayment(param, info, currentUserId, transactionId);
        }

        /// <summary>
        /// Forwards to the DAO's UpdateAllPayments, whose name differs from this method's.
        /// </summary>
        public void UpdateAllPayment(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId)
        {
            _dao.UpdateAllPayments(param, info, currentUserId, transactionId);
        }

        public List<int> GetRelatedTransactionsIds(int invoiceId)
        {
            return _dao.GetRelatedTransactionsIds(invoiceId);
        }

        public PaymentPatientInfoDTO GetInfoByPaid(int transactionId)
        {
            return _dao.GetInfoByPaid(transactionId);
        }


        /// <summary>
        /// The allPayments flag is passed to the DAO's two-argument overload; the overload above
        /// calls its one-argument form.
        /// </summary>
        public PaymentPatientInfoDTO GetInfoByPaid(int transactionId, bool allPayments)
        {
            return _dao.GetInfoByPaid(transactionId, allPayments);
        }
    }
}
