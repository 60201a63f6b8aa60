/*
 * Extends the generic IService for CancellationRuleDTO with entity and DTO access to cancellation
 * rules and a grid projection. It also handles the tests linked to a rule and looks up a rule from
 * an order's main-tab DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Rules.CancellationRule;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules
{
    public interface ICancellationRuleService : IService<CancellationRuleDTO>, IDisposable
    {
        IQueryable<CancellationRule> GetAllCancellationRuleEntities();

        Func<IQueryable<CancellationRule>, IQueryable<CancellationRuleDTO>> GridProjection();

        int GetTestCount(int id);

        IList<int> GetTestIds(int id);

        void UpdateTests(int id, int[] selectedIds);

        CancellationRule GetById(int id);

        void UpdateCancellationReasonComments(CancellationRuleDTO cancellationRule);

        CancellationRuleDTO GetCancellationRule(OrderMainTabDTO order);
        CancellationRuleDTO GetCancellationRuleById(int id);

        /// <summary>
        /// Takes the CancellationRuleDTO from the DataTransferObjects.Rules namespace, which is a
        /// different type from the CancellationRuleDTO used by the other members.
        /// </summary>
        void Update(DataTransferObjects.Rules.CancellationRuleDTO cancellationRule);
    }
}
