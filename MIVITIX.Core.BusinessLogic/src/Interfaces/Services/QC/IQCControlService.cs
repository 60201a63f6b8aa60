using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.QC
{
    /// <summary>
    /// Contract that QCControlService implements.
    /// </summary>
    public interface IQCControlService : IDisposable
    {
    }
}
