using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors
{
    /// <summary>
    /// Contract that OrderPracticeFusionService implements.
    /// </summary>
    public interface IOrderPracticeFusionService : IDisposable
    {
    }
}
