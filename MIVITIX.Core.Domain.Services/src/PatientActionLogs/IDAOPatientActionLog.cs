using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.PatientActionLogs
{
    /// <summary>
    /// IDAOPatientActionLog interface expose methods to manage PatientActionLog entries
    /// </summary>
    public interface IDAOPatientActionLog : IDAO<PatientActionLog>
    {
        /// <summary>
        /// Return all the PatientActionLog entity list
        /// </summary>
        /// <returns>PatientActionLog Entity List IQueryable</returns>
        IQueryable<PatientActionLog> GetAllPatientActionLogEntities();
    }
}
