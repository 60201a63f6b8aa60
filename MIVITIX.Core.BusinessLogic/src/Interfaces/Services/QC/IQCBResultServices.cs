using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.QC
{
    /// <summary>
    /// Contract that QCBResultServices implements.
    /// </summary>
    public interface IQCBResultServices : IDisposable
    {
    }
}
