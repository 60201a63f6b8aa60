/*
 * Lists patient and client account credits within an optional date range by passing both bounds to
 * a data-access object that is created in the constructor and released in Dispose.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Services.Billing.Transactions.AccountCredits;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountCredits;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountCredits
{
    public class AccountCreditsService : IDisposable
    {
        private readonly IDAOAccountCredit _dao;

        public AccountCreditsService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOAccountCredit(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// Either bound may be null; both reach the data-access layer as given, and that layer
        /// decides how a missing bound is treated.
        /// </summary>
        public List<PatientCreditsDTO> GetPatientCredits(DateTime? start, DateTime? end)
        {
            return _dao.GetPatientCredits(start, end);
        }

        public List<ClientCreditsDTO> GetClientCredits(DateTime? start, DateTime? end)
        {
            return _dao.GetClientCredits(start, end);
        }
    }
}
