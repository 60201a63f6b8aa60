using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IntegrationPeer
{
    /// <summary>
    /// Contract that M2MClientIntegrationPeerService implements.
    /// </summary>
    public interface IM2MClientIntegrationPeerService : IDisposable
    {
    }
}
