/*
 * Stores archived adjustment codes in the AdjustmentCodes table, with code and description both
 * required, so neither column accepts null.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	internal class AdjustmentCodeMap : LISEntityMap<AdjustmentCode>
	{
		public AdjustmentCodeMap()
		{
			Property(t => t.Code).IsRequired();
			Property(t => t.Description).IsRequired();
			ToTable("AdjustmentCodes");
		}
	}
}
