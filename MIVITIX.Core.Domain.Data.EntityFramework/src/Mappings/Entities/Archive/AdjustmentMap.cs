/*
 * Gives the archived adjustment entity its own Adjustments table; no columns or relationships are
 * configured here.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	internal class AdjustmentMap : LISEntityMap<Adjustment>
	{
		public AdjustmentMap()
		{
			Map(t =>
				{ t.Requires(m => m.TransactionType).Equals(TransactionType.Adjustment); });

			ToTable("Adjustments");
		}
	}
}
