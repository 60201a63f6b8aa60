/*
 * Extends IService for BillingRuleDTO with a BBillingRule entity IQueryable and a DTO lookup,
 * update and insert that returns an int. It also adds insert and update calls that take
 * M2MBillingRuleCptCodeDTO lists, with no separate rule id argument.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules
{
    public interface IBillingRuleService : IService<BillingRuleDTO>, IDisposable
    {
        IQueryable<BBillingRule> GetAllEntities();

        BillingRuleDTO GetById(int id);
        BillingRuleDTO Update(BillingRuleDTO p);

        int Insert(BillingRuleDTO p);

        void InsertM2MBillingRuleCptCode(List<M2MBillingRuleCptCodeDTO> relations);
        void UpdateM2MBillingRuleCptCode(List<M2MBillingRuleCptCodeDTO> relations);
    }
}
