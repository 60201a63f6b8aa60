using MIVITIX.Core.DataTransferObjects.SpecimenStorage;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.SpecimenStorage
{
    /// <summary>
    /// Contract that SpecimenLocationService implements.
    /// </summary>
    public interface ISpecimenStorageLocationService : IBasicOperationService<SpecimenLocationDTO>, IDisposable
    {
    }
}
