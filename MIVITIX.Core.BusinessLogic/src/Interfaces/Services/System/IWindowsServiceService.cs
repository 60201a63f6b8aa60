using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.System
{
    /// <summary>
    /// Contract that WindowsServiceService implements.
    /// </summary>
    public interface IWindowsServiceService : IDisposable
    {
    }
}
