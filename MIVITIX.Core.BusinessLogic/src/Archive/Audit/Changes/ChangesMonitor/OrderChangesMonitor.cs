/*
 * Declares, for an Order, which values are watched for changes and the label each one is reported
 * under. Date and string values go through the simple helpers. Tests, ordering physicians and
 * cancellation reasons are registered as lists of ids, each with a rule for matching ids and a
 * resolver that turns an id into a readable name. The resolvers look ids up through the unit of
 * work given to the constructor. GetNewActionLog supplies an OrderActionLog as the log record
 * type.
 */
using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor
{
    [Obsolete("This wont be used anymore.")]
    public class OrderChangesMonitor : ObjectChangesMonitor<Order>
    {
        public OrderChangesMonitor(IUnitOfWork context)
        {
            AddDateTimeProperty(r => r.OrderDate, "ORDER DATE");
            AddStringProperty(r => r.Priority, "PRIORITY");
            AddStringProperty(r => r.RequisitionComments, "REQUISITIONS COMMENTS");

            // A test's id is TestId when positive, otherwise the attached Test's Id, otherwise 0.
            // For example, TestId 0 with Test.Id 7 gives 7. The matcher never pairs a 0 with
            // anything, so unresolved entries never count as the same test.
            AddListPropertyChangeMonitor(r => r.Tests.Select(x => x.TestId > 0 ? x.TestId : x.Test != null ? x.Test.Id : 0).ToList(), "TESTS", (t1, t2) => t1 != 0 && t2 != 0 && t1 == t2, t =>
            {
                // Ids of zero or below resolve to an empty name without a repository call.
                if (t <= 0) { return "";}

                // The lambda captures the constructor's context, so the unit of work must still be
                // usable whenever this resolver runs.
                var test = context.GetRepository<Test>().GetById(t);
                if (test == null) { return ""; }

                return test.Name;
            });

            AddListPropertyChangeMonitor(r => r.Physicians.Select(p => p.Id).ToList(), "ORDERING PHYSICIANS", (p1, p2) => p1 != 0 && p2 != 0 && p1 == p2, p =>
            {
                if (p <= 0) { return ""; }

                var physician = context.GetRepository<Physician>().GetById(p);
                if (physician == null) { return ""; }

                return physician.LastName + ", " + physician.FirstName;
            });

            // Null parts concatenate as empty. "Smith" and "Ann" give "Smith, Ann", a null last
            // name gives just "Ann", and a null first name gives "Smith, ".
            AddStringProperty(r => r.PatientLastName + (r.PatientLastName != null ? ", " : "") + r.PatientFirstName, "Patient Name");
            
            AddListPropertyChangeMonitor(r => r.CancellationReasons.Select(c => c.Id).ToList(), "CANCELLATION REASONS", (c1, c2) => c1 != 0 && c2 != 0 && c1 == c2, c =>
            {
                if (c <= 0) { return ""; }

                var reason = context.GetRepository<CancellationReason>().GetById(c);
                if (reason == null) { return ""; }

                return reason.Name;
            });
        }

        protected override  ActionLog GetNewActionLog()
        {
            return new OrderActionLog();
        }
    }
}
