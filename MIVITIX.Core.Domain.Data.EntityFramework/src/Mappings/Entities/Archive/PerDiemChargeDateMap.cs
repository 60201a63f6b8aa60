/*
 * Maps the dates of a per diem charge, which the charge lists as Dates.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class PerDiemChargeDateMap : LISEntityMap<PerDiemChargeDate>
	{
		public PerDiemChargeDateMap()
		{
			// Deleting a charge also deletes its dates, through the cascade set here.
			HasRequired(t => t.PerDiemCharge).WithMany(m => m.Dates).HasForeignKey(t => t.PerDiemChargeId).WillCascadeOnDelete();
		}
	}
}
