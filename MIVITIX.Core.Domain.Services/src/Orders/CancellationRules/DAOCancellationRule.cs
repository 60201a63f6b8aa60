/*
 * Finds, reads and updates cancellation rules through the generic DAO base. GetCancellationRule
 * narrows active rules to the order's client, loads them into memory, then picks the last rule
 * whose optional patient, reason, physician and test criteria all match the order. The other two
 * methods load a rule by id, and the update writes its two comment fields back through the shared
 * context before committing.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Orders.CancellationRules
{
    using System;
    using System.Collections.Generic;

    public class DAOCancellationRule : DAO<CancellationRule>, IDAOCancellationRule
    {
        public DAOCancellationRule(String connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public CancellationRuleDTO GetCancellationRule(OrderMainTabDTO order)
        {
            // Only tests that are not cancelled count when a rule lists tests.
            List<int> testIds = order.TestsDto.Where(x => !x.Cancelled).Select(x => x.Id).ToList();
            // ToList runs the client filter in the database, so the criteria below are checked in
            // memory.
            var query = GetActives().Where(t => t.ClientId == order.ClientId)
                        .Select(x => new
                        {
                            PatientId = x.PatientId,
                            CancellationReasonId = x.CancellationReasonId,
                            PhysicianId = x.PhysicianId,
                            OrderComments = x.OrderComments,
                            RequisitionComments = x.RequisitionComments,
                            RescheduleTimes = x.RescheduleTimes,
                            TestIds = x.Tests.Select(y=> y.Id)
                        }).ToList();

            // A null criterion matches any order, and a rule with no tests matches any test set.
            // For example, a rule with a null PatientId and reason 5 matches any patient's order
            // whose CancellationReasons contains 5. When several rules match, the last one in list
            // order wins, and no match gives null.
            var cancellationRule = query.Any() ? query.LastOrDefault(t => (t.PatientId == null || t.PatientId == order.PatientId) &&
                                                                                       (t.CancellationReasonId == null || order.CancellationReasons.Contains(t.CancellationReasonId.Value)) &&
                                                                                       (t.PhysicianId == null || order.Physicians.Contains(t.PhysicianId.Value))
                                                                                       && 
                                                                                       (t.TestIds.Any() ? t.TestIds.Any(x => testIds.Contains(x)): true)
                                                                                       )
                                                            : null;
            // Only the comments and reschedule times are carried over.
            return cancellationRule == null ? null : new CancellationRuleDTO
            {
                InternalComments = cancellationRule.OrderComments,
                RequisitionComments = cancellationRule.RequisitionComments,
                RescheduleTimes = cancellationRule.RescheduleTimes
            };
        }

        public CancellationRuleDTO GetByIdCancellationRuleDto(int id)
        {
            return new CancellationRuleDTO(GetById(id));
        }

        public void UpdateCancellationReason(CancellationRuleDTO cancellationRule)
        {
            // Only the two comment fields change, so RescheduleTimes on the stored rule stays as
            // it was.
            var rule = GetById(cancellationRule.Id);
            rule.OrderComments = cancellationRule.InternalComments;
            rule.RequisitionComments = cancellationRule.RequisitionComments;
            _context.Update(rule);
            _context.BulkCommit(true);
        }

    }
}
