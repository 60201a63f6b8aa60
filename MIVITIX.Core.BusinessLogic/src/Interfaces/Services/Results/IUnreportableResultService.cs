using MIVITIX.Core.DataTransferObjects.Results;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    /// <summary>
    /// Contract that UnreportableResultService implements.
    /// </summary>
    public interface IUnreportableResultService : IBasicOperationService<UnreportableResultDTO>, IDisposable
    {
    }
}
