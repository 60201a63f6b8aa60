using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Settings
{
    /// <summary>
    /// Contract that DocumentSettingService implements.
    /// </summary>
    public interface IDocumentSettingService : IDisposable
    {
    }
}
