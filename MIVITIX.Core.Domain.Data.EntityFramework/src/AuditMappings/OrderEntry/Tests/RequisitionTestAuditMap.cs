/*
 * Audits requisition-to-test link rows as changes to a "Tests" property on the owning requisition.
 * The foreign key selector supplies the requisition Id, and GetAuditEntry builds a
 * Requisition-type entry for it. GetValue renders the linked test as code and name and queries the
 * context when the navigation is not loaded.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests
{
    public class RequisitionTestAuditMap: AuditM2MEntityMap<RequisitionTest, RequisitionAuditEntry>
    {
        public RequisitionTestAuditMap()
        {
            IncludeForeignProperty(x=>x.Test, test => $"{test.Code} - {test.Name}");
            Include(x=>x.Level);
        }

        protected override RequisitionAuditEntry GetAuditEntry(int mainForeignKey)
        {
            var lAuditEntry = new RequisitionAuditEntry { RequisitionId = mainForeignKey, LogType = LogType.Requisition };
            return lAuditEntry;        
        }

        protected override System.Func<RequisitionTest, int> GetMainForeignKeySelector(DbContext context)
        {
            // The requisition side of the link is the main key, so entries belong to the
            // requisition rather than to the test.
            return x => x.RequisitionId;
        }

        protected override string GetPropertyName()
        {
            return "Tests";
        }

        protected override string GetValue(DbContext context, RequisitionTest entity)
        {
            //in some cases navigation properties test is null and need to fetch it manually
            var test = entity.Test ?? context.Set<Test>().FirstOrDefault(x => x.Id == entity.TestId);
            // A link whose test cannot be found by TestId raises an exception naming both keys
            // rather than yielding a value with no test.
            if (test == null)
                throw new InvalidOperationException($"Unable to find Test for RequisitionTest(RequisitionId = {entity.RequisitionId}, TestId = {entity.TestId})");
            return $"{test.Code} - {test.Name}";
        }
    }
}
