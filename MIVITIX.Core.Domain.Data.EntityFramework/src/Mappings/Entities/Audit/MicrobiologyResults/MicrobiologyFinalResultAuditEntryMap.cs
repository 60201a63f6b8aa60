/*
 * Stores final microbiology result audit entries in their own MicrobiologyFinalResultAuditEntries
 * table; the Map call refers to the FinalResult log type.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit.MicrobiologyResults
{
	internal class MicrobiologyFinalResultAuditEntryMap : LISEntityMap<MicrobiologyFinalResultAuditEntry>
	{
		public MicrobiologyFinalResultAuditEntryMap()
		{
			Map(x =>
				{ x.Requires(m => m.MicrobiologyLogType).Equals(MicrobiologyLogType.FinalResult); });

			ToTable("MicrobiologyFinalResultAuditEntries");
		}
	}
}
