/*
 * Extends IService for ModifierRuleDTO with a BillingModifierRule entity IQueryable and a DTO
 * lookup, update and insert. GetModifierRuleDtoById has the same signature as GetById.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules
{
    public interface IModifierRuleService : IService<ModifierRuleDTO>, IDisposable
    {
        IQueryable<BillingModifierRule> GetAllEntities();

        ModifierRuleDTO GetById(int id);
        ModifierRuleDTO Update(ModifierRuleDTO param);

        int Insert(ModifierRuleDTO param);
        
        ModifierRuleDTO GetModifierRuleDtoById(int id);
    }
}
