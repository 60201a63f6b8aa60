/*
 * Extends IService for PanelBillingRuleDTO with a PanelBillingRule entity IQueryable and a DTO
 * lookup, update and insert that returns an int. It also adds a void comment update that takes a
 * rule id and a string.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules
{
    public interface IPanelBillingRuleService : IService<PanelBillingRuleDTO>, IDisposable
    {
        IQueryable<PanelBillingRule> GetAllEntities();

        PanelBillingRuleDTO GetById(int id);
        PanelBillingRuleDTO Update(PanelBillingRuleDTO p);

        int Insert(PanelBillingRuleDTO p);
        void UpdateComment(int id, string comment);
    }
}
