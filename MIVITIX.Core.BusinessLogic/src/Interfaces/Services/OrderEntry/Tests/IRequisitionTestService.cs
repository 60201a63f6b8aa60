using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests
{
    /// <summary>
    /// Contract that RequisitionTestService implements.
    /// </summary>
    public interface IRequisitionTestService : IDisposable
    {
    }
}
