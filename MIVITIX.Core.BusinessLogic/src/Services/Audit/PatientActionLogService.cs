/*
 * Reads patient action log entities through a DAO that the constructor creates from the connection
 * string and Dispose releases. GetAll returns the DAO's entity query as is, with no mapping to
 * DTOs.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.PatientActionLogs;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class PatientActionLogService
    {
        private readonly IDAOPatientActionLog _dao;

        public PatientActionLogService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOPatientActionLog(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<PatientActionLog> GetAll()
            => _dao?.GetAllPatientActionLogEntities();
    }
}
