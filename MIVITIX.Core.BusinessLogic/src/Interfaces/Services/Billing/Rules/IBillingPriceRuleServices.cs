/*
 * Extends IBasicOperationService for BillingPriceRuleDTO with a conflict check, which returns a
 * named tuple of conflicted CPT code and test id lists. It also adds a read of price rule ids for
 * one test and a set of CPT codes.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules
{
    public interface IBillingPriceRuleServices : IBasicOperationService<BillingPriceRuleDTO>, IDisposable
    {
        (IList<int> conflictedCptCodes, IList<int> conflictedTests) GetConflictedPriceRules(
            BillingPriceRuleDTO priceRuleDTO);

        IEnumerable<int> GetPriceRuleIdsByTest(int testId, IEnumerable<int> cptCodes);
    }
}
