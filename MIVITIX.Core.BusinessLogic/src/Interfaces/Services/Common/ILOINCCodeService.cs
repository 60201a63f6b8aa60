using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    /// <summary>
    /// Contract that LOINCCodeService implements.
    /// </summary>
    public interface ILOINCCodeService : IDisposable
    {
    }
}
