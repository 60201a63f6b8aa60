/*
 * Disposable contract with one read that exposes PanelBillingRuleDTO items as a composable
 * IQueryable.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules
{
    public interface IPanelBillingRuleServices : IDisposable
    {
        IQueryable<PanelBillingRuleDTO> GetFullyMappedEntities();
    }
}
