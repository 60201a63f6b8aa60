/*
 * Requires schedule type, start date, end type and repeat setting, and stores schedulers in the
 * table named Schedules rather than a convention-based name.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common;

internal class SchedulerMap : LISEntityMap<Scheduler>
{
    public SchedulerMap()
    {
        Property(t => t.Type).IsRequired();
        Property(t => t.StartDate).IsRequired();

        Property(t => t.EndType).IsRequired();
        Property(t => t.Repeat).IsRequired();
        ToTable("Schedules");
    }
}
