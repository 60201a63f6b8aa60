/*
 * Gives access to billing price rules through IDAO<BillingPriceRule> and IDisposable. It offers
 * entity and DTO queries, a filtered search, and lookups of rules for a client's charges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOPriceRule : IDAO<BillingPriceRule>, IDisposable
    {
        IQueryable<BillingPriceRule> GetAllPriceRuleEntities();

        IQueryable<PriceRuleDTO> GetAllPriceRules();

        IQueryable<PriceRuleDTO> GetActivePriceRules();

        IQueryable<PriceRuleDTO> GetAllPriceRuleWithRelation();

        IQueryable<PriceRuleDTO> GetActivePriceRuleWithRelation();

        PriceRuleDTO GetByIdPriceRule(int id);

        IEnumerable<PriceRuleDTO> GetFilterData(PriceSearchFilterDTO filters);

        /// <summary>
        /// The chargeIds come with a single BillingCharge value and one clientId, so one call
        /// covers ids of only one charge type and one client.
        /// </summary>
        IEnumerable<PriceRuleDTO> GetPriceRuleByClientAndCharges(IEnumerable<int> chargeIds, BillingCharge type, int clientId);

        int InsertPriceRule(PriceRuleDTO p);

        PriceRuleDTO UpdatePriceRule(PriceRuleDTO p);

        string GetCommentsById(int id);

        void UpdateComment(int id, string comment);
    }
}
