/*
 * Declares a disposable service that returns a composable query of fully mapped reference lab
 * DTOs.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs
{
    public interface IReferenceLabServices : IDisposable
    {
        IQueryable<ReferenceLabDTO> GetFullyMappedEntities();
    }
}
