/*
 * Builds on IBasicOperationService for RackDTO with rack lookup by id and a composable slot query.
 * It also assigns an order, or null, to a slot, clears several slots at once, and finds the rack
 * slots that hold given orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;
using MIVITIX.Core.DataTransferObjects.SpecimenStorage;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.SpecimenStorage
{
    public interface ISpecimenStorageRackService : IBasicOperationService<RackDTO>, IDisposable
    {
        RackDTO GetById(int id);

        IQueryable<RackSlot> GetSlots();

        void AssignOrderToSlot(int slotId, int? orderId);

        void ClearSlots(IEnumerable<int> slotIds);
        List<SpecimenStoragePickerDTO> GetRackSlotByOrders(IEnumerable<int> orders);
    }
}
