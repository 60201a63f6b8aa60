using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    /// <summary>
    /// Contract that MedicationService implements.
    /// </summary>
    public interface IMedicationService : IDisposable
    {
    }
}
