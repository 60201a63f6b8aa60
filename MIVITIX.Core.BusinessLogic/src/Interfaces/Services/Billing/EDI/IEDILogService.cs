using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.EDI
{
    /// <summary>
    /// Contract that EDILogService implements.
    /// </summary>
    public interface IEDILogService : IDisposable
    {
    }
}
