/*
 * Holds a serializable cancellation rule with just its comments and reschedule count, built either
 * empty or from the domain CancellationRule entity.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Rules
{
    [Serializable]
    public class CancellationRuleDTO : LISDTO
    {
        public string InternalComments { get; set; }

        public string RequisitionComments { get; set; }

        public int RescheduleTimes { get; set; }

        public CancellationRuleDTO()
        {
        }

        public CancellationRuleDTO(MIVITIX.Core.Domain.Data.Entities.Rules.CancellationRule cr)
        {
            Id = cr.Id;
            // The entity's OrderComments feeds InternalComments. Because the names differ, any
            // mapping back must pair these two fields the same way.
            InternalComments = cr.OrderComments;
            RequisitionComments = cr.RequisitionComments;
            RescheduleTimes = cr.RescheduleTimes;
        }
    }
}
