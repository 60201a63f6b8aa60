using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    /// <summary>
    /// Contract that CultureQuantityService implements.
    /// </summary>
    public interface ICultureQuantityService : IDisposable
    {
    }
}
