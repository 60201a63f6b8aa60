using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    /// <summary>
    /// Contract that SourceServices implements.
    /// </summary>
    public interface ISourceServices : IDisposable
    {
    }
}
