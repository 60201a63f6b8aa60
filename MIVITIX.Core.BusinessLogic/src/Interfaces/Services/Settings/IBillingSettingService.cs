using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Settings
{
    /// <summary>
    /// Contract that BillingSettingService implements.
    /// </summary>
    public interface IBillingSettingService : IDisposable
    {
    }
}
