using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs
{
    /// <summary>
    /// Contract that ReferenceLabService implements.
    /// </summary>
    public interface IReferenceLabService : IDisposable
    {
    }
}
