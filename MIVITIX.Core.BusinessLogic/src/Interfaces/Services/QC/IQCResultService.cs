using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.QC
{
    /// <summary>
    /// Contract that QCResultService implements.
    /// </summary>
    public interface IQCResultService : IDisposable
    {
    }
}
