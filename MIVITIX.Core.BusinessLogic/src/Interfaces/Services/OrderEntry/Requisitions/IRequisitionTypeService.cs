/*
 * Exposes requisition types through IService and adds a raw entity query that callers can compose
 * before it runs.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionTypes;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Requisitions
{
    public interface IRequisitionTypeService : IService<RequisitionTypeDTO>
    {
        IQueryable<RequisitionType> GetAllEntities();
    }
}
