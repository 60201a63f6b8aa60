/*
 * Stores microbiology result audit entries in their own MicrobiologyResultAuditEntries table; the
 * Map call refers to the MicrobiologyResult member of LogType.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit.MicrobiologyResults
{
	internal class MicrobiologyResultAuditEntryMap : LISEntityMap<MicrobiologyResultAuditEntry>
	{
		public MicrobiologyResultAuditEntryMap()
		{
			Map(x => { x.Requires(m => m.LogType).Equals(LogType.MicrobiologyResult); });

			ToTable("MicrobiologyResultAuditEntries");
		}
	}
}
