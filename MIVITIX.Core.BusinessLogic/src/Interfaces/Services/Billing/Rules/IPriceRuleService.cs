/*
 * Extends IService for PriceRuleDTO with entity and DTO IQueryables and a lookup, update and
 * insert by DTO. ApplyRules takes an OrderBillingRuleDTO and a ChargeDTO and returns a
 * PriceRuleDTO.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules
{
    public interface IPriceRuleService : IService<PriceRuleDTO>, IDisposable
    {
        IQueryable<BillingPriceRule> GetAllEntities();

        IQueryable<PriceRuleDTO> GetAllWithRelations();

        PriceRuleDTO GetById(int id);
        PriceRuleDTO Update(PriceRuleDTO p);

        int Insert(PriceRuleDTO p);

        PriceRuleDTO ApplyRules(OrderBillingRuleDTO order, ChargeDTO charge);
    }
}
