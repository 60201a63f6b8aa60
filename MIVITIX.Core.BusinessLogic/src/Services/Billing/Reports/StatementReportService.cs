/*
 * Provides client and patient statements by handing the id lists, the optional date bounds and the
 * open flag unchanged to a statement data access object built in the constructor. The service
 * holds no other state, and Dispose releases that object only when it implements IDisposable.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Domain.Services.Billing.Reports;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class StatementReportService : IDisposable
    {
        #region Attributes
        private readonly IDAOStatementReport _dao;
        #endregion Attributes
        #region Constructos
        public StatementReportService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOStatementReport(connectionString, configuration);
        }
        #endregion Constructors
        #region Public Methods
        public void Dispose()
        {
            (_dao as IDisposable)?.Dispose();
        }
        /// <summary>
        /// Null start or end dates are passed on as they are; the data access object decides how
        /// they and the open flag narrow the statement.
        /// </summary>
        public IEnumerable<StatementDTO> GetClientStatement(IEnumerable<int> ClientIds, DateTime? startDate, DateTime? endDate, bool open)
        {
            return _dao.GetClientStatement(ClientIds, startDate, endDate, open);
        }
        /// <summary>
        /// Works like the client statement but is keyed by patient ids.
        /// </summary>
        public IEnumerable<StatementDTO> GetPatientStatement(IEnumerable<int> PatientIds, DateTime? startDate, DateTime? endDate, bool open)
        {
            return _dao.GetPatientStatement(PatientIds, startDate, endDate, open);
        }
        #endregion Public Methods
    }
}
