using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IxteVo
{
    /// <summary>
    /// Contract that LpPublisherMessageService implements.
    /// </summary>
    public interface ILpPublisherMessageService : IDisposable
    {
    }
}
