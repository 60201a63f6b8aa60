/*
 * Wraps a requisition action log data-access object, which it builds from the connection string
 * and SQL configuration. It exposes that object's entities as a query and releases it through
 * Dispose.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.RequisitionActionLogs;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class RequisitionActionLogService
    {
        private readonly IDAORequisitionActionLog _dao;

        public RequisitionActionLogService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAORequisitionActionLog(connectionString, configuration);
        }

        public void Dispose()
        {
            ((IDisposable)_dao)?.Dispose();
        }

        /// <summary>
        /// The result is an IQueryable, so callers can add filters to it before it runs.
        /// </summary>
        public IQueryable<RequisitionActionLog> GetAll()
        {
            return _dao?.GetAllRequisitionActionLogEntities();
        }
    }
}
