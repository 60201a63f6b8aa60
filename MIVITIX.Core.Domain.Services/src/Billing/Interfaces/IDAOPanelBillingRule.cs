/*
 * Declares panel billing rule data access: entity and DTO queries, active rules with or without
 * relations, fetch by id, insert and update, plus comment access by id.
 */
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOPanelBillingRule : IDAO<PanelBillingRule>
    {
        IQueryable<PanelBillingRule> GetAllPanelBillingRuleEntities();
        IQueryable<PanelBillingRuleDTO> GetAllPanelBillingRules();
        IQueryable<PanelBillingRuleDTO> GetActivePanelBillingRules();
        IQueryable<PanelBillingRuleDTO> GetActivePanelBillingRulesWithRelations();
        PanelBillingRuleDTO GetByIdPanelBillingRule(int id);
        int InsertPanelBillingRule(PanelBillingRuleDTO p);
        PanelBillingRuleDTO UpdatePanelBillingRule(PanelBillingRuleDTO p);
        /// <summary>
        /// The comment is written and read as a bare string keyed by rule id, not through a
        /// PanelBillingRuleDTO.
        /// </summary>
        void UpdateComment(int id, string comment);
        string GetCommentsById(int id);
    }

}
