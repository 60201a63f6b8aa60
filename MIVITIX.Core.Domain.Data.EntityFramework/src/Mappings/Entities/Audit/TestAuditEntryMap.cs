/*
 * Stores test audit entries in their own TestAuditEntries table; the Map call refers to the Test
 * log type.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
	internal class TestAuditEntryMap : LISEntityMap<TestAuditEntry>
	{
		public TestAuditEntryMap()
		{
			Map(t =>
				{ t.Requires(m => m.LogType).Equals(LogType.Test); });

			ToTable("TestAuditEntries");
		}
	}
}
