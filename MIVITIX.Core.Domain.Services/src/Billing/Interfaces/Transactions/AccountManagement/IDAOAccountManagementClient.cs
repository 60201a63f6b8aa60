/*
 * Declares client account management over BillingTransaction: account info is read by client id,
 * and there are two writes, a credit that carries a BillingCreditType and a refund, each with an
 * amount, a comment and a nullable user id.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.AccountManagement
{
    public interface IDAOAccountManagementClient : IDAO<BillingTransaction>
    {
        AccountManagementClientDTO GetAccountInfo(int clientId);
        void AddCredit(int clientId, decimal amount, BillingCreditType creditType, string comment, int? userId);
        void AddRefund(int clientId, decimal amount, string comment, int? userId);
    }
}
