/*
 * Adds to the RequisitionActionLog IDAO a query over all log entities that callers can compose
 * further.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.RequisitionActionLogs
{
	public interface IDAORequisitionActionLog : IDAO<RequisitionActionLog>
	{
		IQueryable<RequisitionActionLog> GetAllRequisitionActionLogEntities();
	}
}
