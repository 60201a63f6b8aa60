using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.Domain.Services.OrderActionLogs
{
    public class DAOOrderActionLog : DAO<OrderActionLog>, IDAOOrderActionLog
    {
        public DAOOrderActionLog(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IQueryable<OrderActionLog> GetAllOrderActionLogEntities()
        {
            return GetAll(true);
        }

        /// <summary>
        /// The order logs as action log rows (user, date, order code, patient).
        /// </summary>
        public IQueryable<ActionLogDTO> GetVolumeActionLogs()
        {
            return GetAll(true).ProjectTo<ActionLogDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
