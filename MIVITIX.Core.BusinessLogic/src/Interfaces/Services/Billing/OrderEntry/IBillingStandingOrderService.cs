using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry
{
    /// <summary>
    /// Contract that BillingStandingOrderService implements.
    /// </summary>
    public interface IBillingStandingOrderService : IDisposable
    {
    }
}
