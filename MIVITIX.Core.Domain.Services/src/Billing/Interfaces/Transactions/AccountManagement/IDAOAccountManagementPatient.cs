/*
 * Mirrors the client account-management contract for patients: account info by patient id, a typed
 * credit and a refund, and each write takes a decimal amount, a comment and a nullable user id.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.AccountManagement
{
    public interface IDAOAccountManagementPatient : IDAO<BillingTransaction>
    {
        AccountManagementPatientDTO GetAccountInfo(int patientId);
        void AddCredit(int patientId, decimal amount, BillingCreditType creditType, string comment, int? userId);
        void AddRefund(int patientId, decimal amount, string comment, int? userId);
    }
}
