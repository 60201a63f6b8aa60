/*
 * Declares a disposable source of location DTOs, returned fully mapped as a query that can still
 * be composed.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement
{
    public interface ILocationServices : IDisposable
    {
        IQueryable<LocationDTO> GetFullyMappedEntities();
    }
}
