/*
 * Stores patient per diems in the PatientPerDiems table, each linked to one invoice and one
 * patient.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using System;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class PatientPerDiemMap : LISEntityMap<PatientPerDiem>
	{
		public PatientPerDiemMap()
		{
			ToTable("PatientPerDiems");
			// Both links are required, so InvoiceId and PatientId cannot be null, and only the
			// invoice keeps a back collection.
			HasRequired(t => t.Invoice).WithMany(m => m.PatientPerDiems).HasForeignKey(t => t.InvoiceId);
			HasRequired(t => t.Patient).WithMany().HasForeignKey(t => t.PatientId);
		}
	}
}
