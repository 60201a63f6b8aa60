using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement
{
    /// <summary>
    /// Declares a disposable source of department DTOs, returned fully mapped as a query that can
    /// still be composed.
    /// </summary>
    public interface IDepartmentServices : IDisposable
    {
        IQueryable<DepartmentDTO> GetFullyMappedEntities();
    }
}
