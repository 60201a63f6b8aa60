/*
 * Reads a patient's account summary and records credits and refunds against that patient, each
 * call going straight to a data-access object built in the constructor. The same object serves
 * both reads and writes until Dispose releases it.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.AccountManagement;
using MIVITIX.Core.Domain.Services.Billing.Transactions.AccountManagement;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountManagement
{
    public class AccountManagementPatientService
    {
        private readonly IDAOAccountManagementPatient _dao;

        public AccountManagementPatientService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOAccountManagementPatient(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public AccountManagementPatientDTO GetAccountInfo(int patientId)
        {
            return _dao.GetAccountInfo(patientId);
        }

        /// <summary>
        /// amount, creditType, comment and the nullable userId are forwarded as given, and nothing
        /// here checks the sign or size of amount.
        /// </summary>
        public void AddCredit(int patientId, decimal amount, BillingCreditType creditType, string comment, int? userId)
        {
            _dao.AddCredit(patientId, amount, creditType, comment, userId);
        }

        /// <summary>
        /// A refund takes no credit type, and its arguments otherwise reach the data-access layer
        /// unchanged.
        /// </summary>
        public void AddRefund(int patientId, decimal amount, string comment, int? userId)
        {
            _dao.AddRefund(patientId, amount, comment, userId);
        }
    }
}
