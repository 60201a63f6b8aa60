using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.QC
{
    /// <summary>
    /// Contract that QCAlphaResultService implements.
    /// </summary>
    public interface IQCAlphaResultService : IDisposable
    {
    }
}
