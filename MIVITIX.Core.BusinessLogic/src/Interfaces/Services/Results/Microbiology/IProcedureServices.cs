using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    /// <summary>
    /// Contract that ProcedureServices implements.
    /// </summary>
    public interface IProcedureServices : IDisposable
    {
    }
}
