using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    /// <summary>
    /// Contract that DeltaCheckService implements.
    /// </summary>
    public interface IDeltaCheckService : IBasicOperationService<DeltaCheckDTO>, IDisposable
    {
    }
}
