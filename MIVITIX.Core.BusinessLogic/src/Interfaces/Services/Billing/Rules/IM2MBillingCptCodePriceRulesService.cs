using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules
{
    /// <summary>
    /// Contract that M2MBillingPriceRuleCptCodeService implements.
    /// </summary>
    public interface IM2MBillingCptCodePriceRulesService : IDisposable
    {
    }
}
