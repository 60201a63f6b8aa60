using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry
{
    /// <summary>
    /// Contract that BillingRequisitionService implements.
    /// </summary>
    public interface IBillingRequisitionService : IDisposable
    {
    }
}
