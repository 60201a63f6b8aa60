/*
 * Records delta check rows as changes to their parent test. Each DeltaCheck's TestId keys a new
 * TestAuditEntry, the change is labelled "Delta Check", and GetValue renders the row as one
 * summary string.
 */
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests
{
	public class DeltaChecksTestAuditMap : AuditM2MEntityMap<DeltaCheck, TestAuditEntry>
	{
		public DeltaChecksTestAuditMap()
		{
			Include(x => x.DeltaValue);
			Include(x => x.IsPercent);
			Include(x => x.IsMore);
			Include(x => x.Days);
		}

		protected override TestAuditEntry GetAuditEntry(int mainForeignKey)
		{
			var test = new TestAuditEntry
			{
				TestId = mainForeignKey
			};
			test.LogType = LogType.Test;

			return test;
		}

		protected override System.Func<DeltaCheck, int> GetMainForeignKeySelector(System.Data.Entity.DbContext context)
		{
			return x => x.TestId;
		}

		protected override string GetPropertyName()
		{
			return "Delta Check";
		}

		protected override string GetValue(DbContext context, DeltaCheck entity)
		{
			// With IsMore true, DeltaValue 10, IsPercent true, message "High" and Days 3, this
			// gives "Is More: True, Delta: 10%, Alert Message: High, Days: 3".
			return $"Is More: {entity.IsMore}, Delta: {entity.DeltaValue}{(entity.IsPercent ? "%" : string.Empty)}, Alert Message: {entity.AlertMessagePlainText}, Days: {entity.Days}";
		}

	}
}
