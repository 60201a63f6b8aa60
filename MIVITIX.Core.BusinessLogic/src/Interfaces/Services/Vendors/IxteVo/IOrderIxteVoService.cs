using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IxteVo
{
    /// <summary>
    /// Contract that OrderIxteVoService implements.
    /// </summary>
    public interface IOrderIxteVoService : IDisposable
    {
    }
}
