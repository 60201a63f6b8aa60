using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Calls
{
    /// <summary>
    /// Contract that CallService implements.
    /// </summary>
    public interface ICallService : IDisposable
    {
    }
}
