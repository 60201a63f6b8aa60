/*
 * Maps MicrobiologyResultsActionLog to the MicrobiologyResultsActionLogs table and ties each such
 * log to a required order.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    internal class MicrobiologyResultsActionLogMap : LISEntityMap<MicrobiologyResultsActionLog>
    {
        public MicrobiologyResultsActionLogMap()
        {
            this.Map(t =>
                     {
                         t.Requires(m => m.LogType).Equals(LogType.MicrobiologyResultsLogType);
                     }).ToTable("MicrobiologyResultsActionLogs");

            // OrderId must reference an Order, and the order reaches these logs through its
            // MicrobiologyResultsActionLog collection.
            this.HasRequired(t => t.Order).WithMany(m => m.MicrobiologyResultsActionLog).HasForeignKey(t => t.OrderId);
        }
    }
}
