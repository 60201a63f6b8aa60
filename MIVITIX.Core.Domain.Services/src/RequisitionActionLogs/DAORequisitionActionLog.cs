/*
 * Gives data access to requisition action log entities on top of the generic DAO base, built from
 * either a shared unit of work or a connection string with SQL configuration.
 */
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.RequisitionActionLogs
{
    public class DAORequisitionActionLog : DAO<RequisitionActionLog>, IDAORequisitionActionLog
    {
        public DAORequisitionActionLog(EfUnitOfWork context) : base(context)
        {
        }

        public DAORequisitionActionLog(string connectionString, SqlConfiguration configuration) :
            base(connectionString, configuration)
        {
        }

        public IQueryable<RequisitionActionLog> GetAllRequisitionActionLogEntities()
        {
            // Returns the base query unexecuted, so callers add their own filtering before it
            // runs.
            return GetAll(false);
        }
    }
}
