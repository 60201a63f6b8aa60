/*
 * Maps per diem charges, each tied to one patient per diem that lists them in Charges.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class PatientPerDiemChargeMap : LISEntityMap<PatientPerDiemCharge>
	{
		public PatientPerDiemChargeMap()
		{
			// Cascade delete is off, so the database does not remove these charges when their
			// patient per diem is deleted.
			HasRequired(t => t.PatientPerDiem).WithMany(m => m.Charges).HasForeignKey(t => t.PatientPerDiemId).WillCascadeOnDelete(false);
		}
	}
}
