/*
 * Declares data access for order action logs: a raw entity query and a query of volume action logs
 * as ActionLogDTO.
 */
namespace MIVITIX.Core.Domain.Services.OrderActionLogs
{
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Audit;
    using MIVITIX.Core.DataTransferObjects.Audit;

    public interface IDAOOrderActionLog : IDAO<OrderActionLog>
    {
        IQueryable<OrderActionLog> GetAllOrderActionLogEntities();

        IQueryable<ActionLogDTO> GetVolumeActionLogs();
    }
}
