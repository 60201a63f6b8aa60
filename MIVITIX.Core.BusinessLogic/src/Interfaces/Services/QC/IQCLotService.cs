using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.QC
{
    /// <summary>
    /// Contract that QCLotService implements.
    /// </summary>
    public interface IQCLotService : IDisposable
    {
    }
}
