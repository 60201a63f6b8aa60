/*
 * Maps RequisitionSnooze to the Requisition it belongs to, which lists them in SnoozeEntities,
 * plus an optional one-way Employee.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class RequisitionSnoozeMap : LISEntityMap<RequisitionSnooze>
    {
        public RequisitionSnoozeMap()
        {
            // RequisitionId is non-nullable, so a snooze cannot exist without its requisition.
            HasRequired(t => t.Requisition)
                .WithMany(t => t.SnoozeEntities)
                .HasForeignKey(t => t.RequisitionId);

            // EmployeeId may be null, and the Employee side has no inverse collection.
            HasOptional(t => t.Employee).WithMany().HasForeignKey(t => t.EmployeeId);
        }
    }
}
