/*
 * Declares data access for billing rules over BBillingRule. Collection reads return IQueryable, so
 * callers can add further operators before the query is enumerated. It also offers single-rule
 * reads by id, insert and update, and batch writes of rule-to-CPT-code links.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Rules
{
    public interface IDAOBillingRule : IDAO<BBillingRule>
    {
        IQueryable<BBillingRule> GetAllBillingRuleEntities();
        IQueryable<BillingRuleDTO> GetAllBillingRules();
        IQueryable<BillingRuleDTO> GetActiveBillingRules();
        BillingRuleDTO GetByIdBillingRule(int id);
        BillingRuleDTO GetProjectedBillingRuleDtoById(int id);
        /// <summary>
        /// Insert hands back an int while Update hands back a DTO, so the two write paths return
        /// different things.
        /// </summary>
        int InsertBillingRule(BillingRuleDTO p);
        BillingRuleDTO UpdateBillingRule(BillingRuleDTO p);
        void InsertM2MBillingRuleCptCode(List<M2MBillingRuleCptCodeDTO> relations);
        void UpdateM2MBillingRuleCptCode(List<M2MBillingRuleCptCodeDTO> relations);
    }
}
