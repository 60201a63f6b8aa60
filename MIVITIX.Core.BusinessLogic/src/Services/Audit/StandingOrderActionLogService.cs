/*
 * Wraps a DAOStandingOrderActionLog created in the constructor and exposes its action log entities
 * as a query; Dispose passes disposal on to it.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.StandingOrderActionLogs;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class StandingOrderActionLogService
    {

        private readonly IDAOStandingOrderActionLog _dao;

        public StandingOrderActionLogService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOStandingOrderActionLog(connectionString, configuration); 
        }

        /// <summary>
        /// The cast throws if the DAO does not implement IDisposable; the ?. only covers null.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)_dao)?.Dispose();
        }

        public IQueryable<StandingOrderActionLog> GetAll()
        {
            return _dao?.GetAllStandingOrderActionLogEntities();
        }
    }
}
