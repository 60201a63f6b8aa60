/*
 * Declares links between price rules and CPT codes: entity and DTO queries, a query per price
 * rule, insert and per-price-rule update of link lists, and lookups by one or many price rule ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOM2MBillingPriceRuleCptCode : IDAO<M2MBillingPriceRuleCptCode>
    {
        IQueryable<M2MBillingPriceRuleCptCodeDTO> GetAllM2MBillingPriceRuleCptCodeEntities();
        IQueryable<M2MBillingPriceRuleCptCode> GetAllM2MBillingPriceRuleCptCodes();
        IQueryable<M2MBillingPriceRuleCptCodeDTO> GetAllM2MBillingPriceRuleCptCodesByPriceRuleId(int priceRuleId);
        M2MBillingPriceRuleCptCodeDTO GetByIdM2MBillingPriceRuleCptCode(int id);
        void InsertM2MBillingPriceRuleCptCode(List<M2MBillingPriceRuleCptCodeDTO> m);
        void UpdateM2MBillingPriceRuleCptCode(List<M2MBillingPriceRuleCptCodeDTO> relations, int priceRuleId);
        /// <summary>
        /// Takes price rule link DTOs and returns a List&lt;int&gt; of ids.
        /// </summary>
        List<int> GetTestIdsByCptCodes(List<M2MBillingPriceRuleCptCodeDTO> m2m);
        IEnumerable<M2MBillingPriceRuleCptCodeDTO> GetByPriceRuleIds(int testId);
        /// <summary>
        /// This is the sequence form of GetByPriceRuleIds, which takes a single int.
        /// </summary>
        IEnumerable<M2MBillingPriceRuleCptCodeDTO> GetM2MByPriceRuleIds(IEnumerable<int> priceRuleIds);
    }
}
