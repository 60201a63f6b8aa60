/*
 * Records changes to a test's titer clinical ranges in that test's DirectoryUpdate audit log. The
 * constructor tracks the normal and critical signs and values, the age bounds and the measuring
 * unit. Rows are keyed by TestId and labelled "Clinical Range Titer". Each row is rendered from
 * its own normal and critical fields, with no database lookup.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests.ClinicalRanges
{
    public class ClinicalRangeTiterTestAuditMap : AuditM2MEntityMap<ClinicalRangeTiter, TestAuditEntry>
    {
        public ClinicalRangeTiterTestAuditMap()
        {
            Include(x => x.NormalSign);
            Include(x => x.Normal);
            Include(x => x.CriticalSign);
            Include(x => x.Critical);
            // When IsZero is true only the label is written. Otherwise the parts appear in
            // months-days-years order, so 3 months, 5 days and 1 year give "MinAge - 3-5-1".
            Include(x => x.MinAge, age => age.IsZero ? "MinAge -" : $"MinAge - {age.Months}-{age.Days}-{age.Years}");
            // This uses the same rule as MinAge, including the months-days-years order.
            Include(x => x.MaxAge, age => age.IsZero ? "MaxAge -" : $"MaxAge - {age.Months}-{age.Days}-{age.Years}");
            // A null ShortName becomes an empty string, so the unit text is never null.
            IncludeForeignProperty(x => x.MeasuringUnit, measuringUnit => measuringUnit.ShortName ?? "");
        }

        protected override TestAuditEntry GetAuditEntry(int mainForeignKey)
        {
            // The key is stored as TestId, which matches the value the selector below reads from
            // each row.
            return new TestAuditEntry() { TestId = mainForeignKey, LogType = LogType.DirectoryUpdate };
        }

        protected override Func<ClinicalRangeTiter, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.TestId;
        }

        protected override string GetPropertyName()
        {
            return "Clinical Range Titer";
        }

        protected override string GetValue(DbContext context, ClinicalRangeTiter entity)
        {
            // Each sign is joined to its value with no space, so values that print as "<" and "40"
            // give "Normal: <40".
            return $"Normal: {entity.NormalSign}{entity.Normal},  Critical: {entity.CriticalSign}{entity.Critical}";
        }
    }
}
