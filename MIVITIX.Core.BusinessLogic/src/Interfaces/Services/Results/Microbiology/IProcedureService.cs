using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    /// <summary>
    /// Contract that ProcedureService implements.
    /// </summary>
    public interface IProcedureService : IDisposable
    {
    }
}
