/*
 * Records changes to a test's specific-cutoff clinical ranges in that test's audit log. The
 * entries it creates are of the DirectoryUpdate type. The constructor tracks the range's
 * comparison, cutoff, reporting and flag fields along with its measuring unit. Rows are keyed by
 * TestId and labelled "Clinical Range Specific CutOff". GetValue builds its text from fields on
 * the row alone and runs no database lookup.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests.ClinicalRanges
{
    public class ClinicalRangeSpecificCutTestAuditMap : AuditM2MEntityMap<ClinicalRangeSpecificCut, TestAuditEntry>
    {
        public ClinicalRangeSpecificCutTestAuditMap()
        {
            Include(x => x.ResultComparer);
            Include(x => x.Sign);
            Include(x => x.Result);
            Include(x => x.Cutoff);
            Include(x => x.ReportAs);
            Include(x => x.Flag);
            Include(x => x.InternalComment);
            Include(x => x.UseInterfaceResult);       
            // The unit gets a fixed prefix, so ShortName "mg/dL" gives "MeasuringUnit - mg/dL".
            IncludeForeignProperty(x => x.MeasuringUnit, measuringUnit => "MeasuringUnit - " + measuringUnit.ShortName);
        }

        protected override TestAuditEntry GetAuditEntry(int mainForeignKey)
        {
            // The key is stored as TestId, which matches the value the selector below reads from
            // each row.
            return new TestAuditEntry() { TestId = mainForeignKey, LogType = LogType.DirectoryUpdate };
        }

        protected override Func<ClinicalRangeSpecificCut, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.TestId;
        }

        protected override string GetPropertyName()
        {
            return "Clinical Range Specific CutOff";
        }

        protected override string GetValue(DbContext context, ClinicalRangeSpecificCut entity)
        {
            // Each value is printed with its default string form, and the parts are joined by a
            // comma and two spaces. For example, values that print as "Equal", "Positive" and "5"
            // give "Result Comparer - Equal,  Result: Positive,  CutOff - 5".
            return $"Result Comparer - {entity.ResultComparer},  Result: {entity.Result},  CutOff - {entity.Cutoff}";
        }
    }
}
