/*
 * Declares modifier rule data access: entity and DTO queries, active rules with relations, a query
 * of rules to compare, fetch by id, insert and update, and a separate write for a rule's
 * relations.
 */
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOModifierRule : IDAO<BillingModifierRule>
    {
        IQueryable<BillingModifierRule> GetAllModifierRulesEntities();
        IQueryable<ModifierRuleDTO> GetAllModifierRules();
        IQueryable<ModifierRuleDTO> GetActiveModifierRules();
        IQueryable<ModifierRuleDTO> GetRulesToCompare();
        IQueryable<ModifierRuleDTO> GetActiveModifierRulesWithRelations();
        ModifierRuleDTO GetByIdModifierRule(int id);
        int InsertModifierRule(ModifierRuleDTO param);
        ModifierRuleDTO UpdateModifierRule(ModifierRuleDTO param);
        /// <summary>
        /// Relations are written through this call of their own, apart from UpdateModifierRule.
        /// </summary>
        void UpdateModifierRuleRelations(ModifierRuleDTO param);
    }
}
