/*
 * Declares a disposable source of LOINC code DTOs, returned fully mapped.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    public interface ILOINCCodeServices : IDisposable
    {
        IQueryable<LOINCCodeDTO> GetFullyMappedEntities();
    }
}
