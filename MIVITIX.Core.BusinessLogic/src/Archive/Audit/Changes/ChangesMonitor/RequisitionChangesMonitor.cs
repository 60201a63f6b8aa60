/*
 * Declares, for a Requisition, the watched values and their report labels. These are the
 * collection date, priority, status, comments and patient name, plus id lists for tests, ordering
 * physicians and cancellation reasons. Each id list has a matching rule and a resolver that reads
 * names through the captured unit of work. GetNewActionLog supplies a RequisitionActionLog.
 */
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Collections.Generic;
using System.Linq;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor
{
    [Obsolete("This wont be used anymore.")]
    public class RequisitionChangesMonitor : ObjectChangesMonitor<Requisition>
    {
        public RequisitionChangesMonitor(IUnitOfWork context)
        {
            AddDateTimeProperty(r => r.CollectionDate, "COLLECTION DATE");
            AddStringProperty(r => r.Priority, "PRIORITY");
            // Status is compared through its ToString() text, so only a change in that text
            // registers.
            AddStringProperty(r => r.Status.ToString(), "STATUS");
            AddStringProperty(r => r.RequisitionComments, "REQUISITION COMMENTS");

            // The id is TestId if positive, else Test.Id, else 0. Zero ids never match, and they
            // resolve to an empty name.
            AddListPropertyChangeMonitor(r => r.Tests.Select(x=>x.TestId>0 ? x.TestId : x.Test!=null? x.Test.Id : 0).ToList(), "TESTS", (t1, t2) => t1 != 0 && t2 != 0 && t1 == t2, t =>
            {
                if (t <= 0) { return ""; }

                var test = context.GetRepository<Test>().GetById(t);
                if (test == null) { return ""; }

                return test.Name;
            });

            // A null Physicians collection yields an empty list, and null entries are skipped
            // before their Ids are read.
            AddListPropertyChangeMonitor(r => r.Physicians?.Where(p=>p!=null).Select(p => p.Id).ToList() ?? new List<int>(), "ORDERING PHYSICIANS", (p1, p2) => p1 != 0 && p2 != 0 && p1 == p2, p =>
            {
                if (p <= 0) { return ""; }

                var physician = context.GetRepository<Physician>().GetById(p);
                if (physician == null) { return ""; }

                return physician.LastName + ", " + physician.FirstName;
            });

            // A null last name drops the comma, so only the first name remains. For example, null
            // and "Ann" give "Ann".
            AddStringProperty(r => r.PatientLastName + (r.PatientLastName != null ? ", " : "") + r.PatientFirstName, "Patient Name");

            // Each cancellation reason is matched by a non-zero Id and shown by its Name, or empty
            // when the lookup fails.
            AddListPropertyChangeMonitor(r => r.CancellationReasons.Select(c => c.Id).ToList(), "CANCELLATION REASONS", (c1, c2) => c1 != 0 && c2 != 0 && c1 == c2, c =>
            {
                if (c <= 0) { return ""; }

                var reason = context.GetRepository<CancellationReason>().GetById(c);
                if (reason == null) { return ""; }

                return reason.Name;
            });
        }

        protected override ActionLog GetNewActionLog()
        {
            return new RequisitionActionLog();
        }
    }
}
