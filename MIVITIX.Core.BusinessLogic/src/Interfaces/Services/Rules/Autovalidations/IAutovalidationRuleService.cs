/*
 * Extends the generic IService for AutovalidationRuleDTO with running rules against one order
 * under an AutovalidationRuleSetting, split into an update pass and a release pass. It also finds
 * the orders still pending autovalidation after a given date.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Settings;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Autovalidations
{
    public interface IAutovalidationRuleService : IService<AutovalidationRuleDTO>, IDisposable
    {
        /// <summary>
        /// Execute all active autovalidation update rules, for all values found on result setting
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="setting"></param>
        void ExecuteRules(int orderId, AutovalidationRuleSetting setting);

        void ExecuteUpdateRules(int orderId, AutovalidationRuleSetting setting);
        
        void ExecuteReleaseRules(int orderId, AutovalidationRuleSetting setting);

        IEnumerable<int> GetOrderWithPendingAutovalidationUpdate(DateTime checkAfterDate);
        
        IEnumerable<int> GetOrderWithPendingAutovalidationReviewRelease(DateTime checkAfterDate);

        /// <summary>
        /// Single-order overload of the pending review-release check, which returns an
        /// OrderAutovalidationDTO instead of a sequence of order ids.
        /// </summary>
        OrderAutovalidationDTO GetOrderWithPendingAutovalidationReviewRelease(int orderId);

        List<int> GetDuplicateCodes(string code);
    }
}
