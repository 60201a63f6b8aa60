using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.QC
{
    /// <summary>
    /// Contract that QCNumericResultService implements.
    /// </summary>
    public interface IQCNumericResultService : IDisposable
    {
    }
}
