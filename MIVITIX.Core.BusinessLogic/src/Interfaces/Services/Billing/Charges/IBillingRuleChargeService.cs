using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    /// <summary>
    /// Contract that BillingRuleChargeService implements.
    /// </summary>
    public interface IBillingRuleChargeService : IDisposable
    {
    }
}
