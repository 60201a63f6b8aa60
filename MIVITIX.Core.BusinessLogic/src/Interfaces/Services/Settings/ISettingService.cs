using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Settings
{
    /// <summary>
    /// Contract that SettingService implements.
    /// </summary>
    public interface ISettingService : IDisposable
    {
    }
}
