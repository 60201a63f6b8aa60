/*
 * Audits a StandingOrder: the constructor registers monitors for its test, status, ordering
 * physician, schedule dates, frequency and diagnosis list. Serializers resolve IDs through the
 * given unit of work, so each lookup happens when a change is produced. The logged names therefore
 * reflect repository data at check time, and the subclass creates StandingOrderActionLog entries.
 */
using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor
{
    [Obsolete("This wont be used anymore.", false)]
    public class StandingOrderChangesMonitor : ObjectChangesMonitor<StandingOrder>
    {
        public StandingOrderChangesMonitor(IUnitOfWork context)
        {
            // A null or non-positive test ID is written as empty, which StartMonitoring then
            // skips; any other ID is written as the test's ShortName.
            this.AddScalarPropertyChangeMonitor(so => so.TestId, "TEST",
                (t1, t2) => t1 == t2,
                t => t == null || t <= 0 ? string.Empty : context.GetRepository<Test>().GetById((int) t).ShortName);

            this.AddStringProperty(so => so.Status.ValueToString(true), "STATUS");

            // Physician names are written as "LastName, FirstName", looked up by ID.
            this.AddScalarPropertyChangeMonitor(so => so.PhysicianId, "ORDERING PHYSICIAN",
                (p1, p2) => p1 == p2,
                p =>
                {
                    if (p == null)
                    {
                        return string.Empty;
                    }

                    var physician = context.GetRepository<Physician>().GetById(p.Value);
                    return physician.LastName + ", " + physician.FirstName;
                });

            // Schedule may be null, which yields a null date; two nulls compare equal, and set
            // dates are compared by exact value.
            this.AddScalarPropertyChangeMonitor(so => so.Schedule?.StartDate,
                "START DATE",
                (d1, d2) => (d1 == null && d2 == null) || (d1 != null && d2 != null &&
                                                           (DateTime) d1 == (DateTime) d2),
                d => d != null ? d.ToString() : "");

            this.AddScalarPropertyChangeMonitor(so => so.Schedule?.EndDate,
                "END DATE",
                (d1, d2) => (d1 == null && d2 == null) || (d1 != null && d2 != null &&
                                                           (DateTime) d1 == (DateTime) d2),
                d => d != null ? d.ToString() : "");

            this.AddStringProperty(so => so.Schedule?.Recurrence?.Description, "FREQUENCY");

            // The selector builds a new ID list on every call. IDs of 0 never compare equal, and a
            // non-positive ID or one with no matching diagnosis is written as empty.
            this.AddListPropertyChangeMonitor(
                so => so.Diagnostics.Select(c => c.Id).ToList(),
                "DIAGNOSTICS",
                (d1, d2) => d1 != 0 && d2 != 0 && d1 == d2,
                d => (d <= 0 ? "" : context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Archive.Diagnosis>().GetById(d)?.LongName) ?? "");
        }

        /// <summary>
        /// Returns a new log instance on each call, as the base class requires.
        /// </summary>
        protected override ActionLog GetNewActionLog()
        {
            return new StandingOrderActionLog();
        }
    }
}
