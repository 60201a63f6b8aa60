/*
 * Declares one disposable batch lookup that returns physician DTOs for a list of physician ids.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface IPhysicianServices : IDisposable
    {
        IEnumerable<PhysicianDTO> GetPhysicianByIds(IEnumerable<int> physicianIds);
    }
}
