/*
 * Gives data access to patient action log entries through the generic DAO base, adding only a
 * method that exposes the base GetAll(false) query.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.PatientActionLogs
{
    public class DAOPatientActionLog : DAO<PatientActionLog>, IDAOPatientActionLog
    {
        #region Constructors
        public DAOPatientActionLog(EfUnitOfWork context) : base(context) { }

        public DAOPatientActionLog(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }
        #endregion//Constructors

        /// <summary>
        /// Get all patient action log entities 
        /// </summary>
        /// <returns></returns>
        public IQueryable<PatientActionLog> GetAllPatientActionLogEntities()
        {
            // The result is an unexecuted IQueryable, so callers can filter and page the log
            // before any rows are read.
            return GetAll(false);
        }
    }
}
