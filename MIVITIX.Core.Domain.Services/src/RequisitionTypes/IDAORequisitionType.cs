/*
 * Adds to the RequisitionType IDAO one query over all entities and one over all RequisitionTypeDTO
 * projections.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionTypes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.RequisitionTypes
{
	public interface IDAORequisitionType : IDAO<RequisitionType>
	{
		IQueryable<RequisitionType> GetAllRequisitionTypeEntities	();
		IQueryable<RequisitionTypeDTO> GetAllRequisitionType();
    }
}
