using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Transmissions
{
    /// <summary>
    /// Contract that TransmissionService implements.
    /// </summary>
    public interface ITransmissionService : IDisposable
    {
    }
}
