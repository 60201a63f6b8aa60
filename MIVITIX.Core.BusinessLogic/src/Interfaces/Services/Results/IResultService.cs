using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    /// <summary>
    /// Contract that ResultService implements.
    /// </summary>
    public interface IResultService : IDisposable
    {
    }
}
