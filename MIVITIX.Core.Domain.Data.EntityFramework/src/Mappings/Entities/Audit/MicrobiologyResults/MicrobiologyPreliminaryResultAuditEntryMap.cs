/*
 * Stores preliminary microbiology result audit entries in their own
 * MicrobiologyPreliminaryResultAuditEntries table; the Map call refers to the PreliminaryResult
 * member of MicrobiologyLogType.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit.MicrobiologyResults
{
	internal class MicrobiologyPreliminaryResultAuditEntryMap : LISEntityMap<MicrobiologyPreliminaryResultAuditEntry>
	{
		public MicrobiologyPreliminaryResultAuditEntryMap()
		{
			Map(x => { x.Requires(m => m.MicrobiologyLogType).Equals(MicrobiologyLogType.PreliminaryResult); });
			ToTable("MicrobiologyPreliminaryResultAuditEntries");
		}
	}
}
