using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    /// <summary>
    /// Contract that DeltaCheckService implements.
    /// </summary>
    public interface IDeltaCheckService : IDisposable
    {
    }
}
