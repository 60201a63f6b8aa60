using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    /// <summary>
    /// Contract that FindingServices implements.
    /// </summary>
    public interface IFindingServices : IDisposable
    {
    }
}
