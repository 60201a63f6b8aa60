using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology
{
    /// <summary>
    /// Contract that PathologyPrefixServices implements.
    /// </summary>
    public interface IPathologyPrefixServices : IDisposable
    {
    }
}
