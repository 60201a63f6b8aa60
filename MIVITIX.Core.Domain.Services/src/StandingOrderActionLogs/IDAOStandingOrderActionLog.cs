/*
 * Declares access to standing order action log entries, exposed as a composable IQueryable of
 * entities.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.StandingOrderActionLogs
{
    public interface IDAOStandingOrderActionLog : IDAO<StandingOrderActionLog>
    {
        IQueryable<StandingOrderActionLog> GetAllStandingOrderActionLogEntities();
    }
}
