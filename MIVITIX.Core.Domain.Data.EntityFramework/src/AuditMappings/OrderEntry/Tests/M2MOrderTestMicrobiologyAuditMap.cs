/*
 * Declares which order-test properties go into microbiology result audit entries. The list is much
 * the same as in the general result map, but it leaves out the valid run, reference range,
 * measuring unit and critical-result data and adds the confirmatory medication owner. The bypass
 * rule limits this audit to microscopy tests that carry microbiology data. Each entry is stamped
 * with the order test's Id.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests
{
    public class M2MOrderTestMicrobiologyAuditMap: AuditEntityMap<M2MOrderTest, MicrobiologyResultAuditEntry>
    {
        public M2MOrderTestMicrobiologyAuditMap()
        {
            IncludeForeignProperty(x=>x.Test, x=> $"{x.Code} - {x.Name}");
            Include(x=>x.Level);
            Include(x=>x.Status);
            Include(x=>x.MarkedForRerun);
            Include(x=>x.EnteredManually);
            Include(x=>x.Comments);
            Include(x=>x.Cancelled);
            Include(x=>x.CancelledDate);
            Include(x=>x.CanceledComments);
            Include(x=>x.Released);
            Include(x=>x.PreliminaryReleased);
            Include(x=>x.Reviewed);
            IncludeForeignProperty(x=>x.ReleasedBy, employee => $"{employee.LastName}, {employee.FirstName}");
            Include(x=>x.ReleasedDate);
            Include(x=>x.PreliminaryReleasedDate);
            Include(x=>x.ReviewedDate);
            Include(x=>x.BillingLevel);
            IncludeForeignProperty(x=>x.Physician, p => $"{p.LastName}, {p.FirstName}");
            Include(x=>x.AlphaResultCode);
            Include(x=>x.MedicalNecessityType);
            Include(x=>x.ClinicalRangeComment);
            Include(x=> x.UpdatedResultAdditionalInfo, x=> $"{x.InternalComments} - {x.ReportComments}");
            Include(x=>x.ReferenceLabStatus);
            Include(x=>x.ReferenceLabBillingType);
            Include(x=>x.PlacerOrderNumber);
            Include(x=>x.SentToReferenceLabDate);
            Include(x=>x.ConfirmatoryMedicationOwner, x=> $"{x.Code} - {x.Name}");
            SetByPassAudit(BypassAudit());
        }

        private Func<M2MOrderTest, bool> BypassAudit()
        {
            // True means skip. A test whose ResultType is anything other than Microscopy is
            // skipped, compared by equality rather than as a flag, while a null Test passes this
            // first check; otherwise the audit runs only when at least one of collection sites,
            // procedure links, source links, preliminary result or final result is present, with
            // null collections counted as empty.
            return entity => 
                                (entity.Test != null && entity.Test.ResultType != ResultType.Microscopy)
                                || !(
                                    (entity.CollectionSites != null && entity.CollectionSites.Any()) 
                                    || (entity.M2MProcedureM2MOrderTests != null && entity.M2MProcedureM2MOrderTests.Any())  
                                    || (entity.M2MSourceM2MOrderTests != null && entity.M2MSourceM2MOrderTests.Any()) 
                                    || (entity.MicrobiologyPreliminaryResult != null) 
                                    || (entity.MicrobiologyFinalResult != null)
                                );
        }

        protected override void UpdateAuditEntry(M2MOrderTest entity, ref MicrobiologyResultAuditEntry auditEntry)
        {
            // Ties the microbiology entry to the order test it describes, as the general result
            // map does.
            auditEntry.M2MOrderTestId = entity.Id;
        }
    }
}
