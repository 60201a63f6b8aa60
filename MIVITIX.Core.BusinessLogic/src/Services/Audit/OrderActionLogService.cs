/*
 * Wraps a data-access object for order action logs. The object is built from the connection string
 * and configuration and is released by Dispose. GetAll returns the raw OrderActionLog entities as
 * a query, while GetVolumeActionLogs returns the query the data-access object gives as
 * ActionLogDTO rows.
 */
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.OrderActionLogs;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class OrderActionLogService
    {
        private readonly IDAOOrderActionLog _dao;

        public OrderActionLogService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOOrderActionLog(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<OrderActionLog> GetAll()
        {
            return _dao?.GetAllOrderActionLogEntities();
        }

        public IQueryable<ActionLogDTO> GetVolumeActionLogs()
        {
            return _dao?.GetVolumeActionLogs();
        }
    }
}
