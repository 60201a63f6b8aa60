/*
 * Gives access to standing order action log entities through the DAO base, with both base
 * constructors and one method that returns the base GetAll(false) query as entities, without
 * projection.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.StandingOrderActionLogs
{
    public class DAOStandingOrderActionLog : DAO<StandingOrderActionLog>, IDAOStandingOrderActionLog
    {
        public DAOStandingOrderActionLog(EfUnitOfWork context) : base(context) { }

        public DAOStandingOrderActionLog(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public IQueryable<StandingOrderActionLog> GetAllStandingOrderActionLogEntities()
        {
            return GetAll(false);
        }

    }
}
