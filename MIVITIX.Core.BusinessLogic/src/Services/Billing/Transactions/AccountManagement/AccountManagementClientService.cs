/*
 * Reads a client's account summary and records credits and refunds against that client, each call
 * going straight to a data-access object built in the constructor. The same object serves both
 * reads and writes until Dispose releases it.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.AccountManagement;
using MIVITIX.Core.Domain.Services.Billing.Transactions.AccountManagement;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountManagement
{
    public class AccountManagementClientService
    {
        private readonly IDAOAccountManagementClient _dao;

        public AccountManagementClientService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOAccountManagementClient(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public AccountManagementClientDTO GetAccountInfo(int clientId)
        {
            return _dao.GetAccountInfo(clientId);
        }

        /// <summary>
        /// amount, creditType, comment and the nullable userId are forwarded as given, and nothing
        /// here checks the sign or size of amount.
        /// </summary>
        public void AddCredit(int clientId, decimal amount, BillingCreditType creditType, string comment, int? userId)
        {
            _dao.AddCredit(clientId, amount, creditType, comment, userId);
        }

        /// <summary>
        /// A refund takes no credit type, and its arguments otherwise reach the data-access layer
        /// unchanged.
        /// </summary>
        public void AddRefund(int clientId, decimal amount, string comment, int? userId)
        {
            _dao.AddRefund(clientId, amount, comment, userId);
        }
    }
}
