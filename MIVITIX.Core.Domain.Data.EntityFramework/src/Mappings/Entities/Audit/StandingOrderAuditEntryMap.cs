/*
 * Stores standing order audit entries in their own StandingOrderAuditEntries table; the Map call
 * refers to the StandingOrder log type.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
	internal class StandingOrderAuditEntryMap : LISEntityMap<StandingOrderAuditEntry>
	{
		public StandingOrderAuditEntryMap()
		{
			Map(t =>
				{ t.Requires(m => m.LogType).Equals(LogType.StandingOrder); });

			ToTable("StandingOrderAuditEntries");
		}
	}
}
