/*
 * Stores permitted diagnoses in the PermittedDiagnosis table, each under one CPT code and
 * optionally tied to a client, bill type or payer.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using System;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class PermittedDiagnosisMap : LISEntityMap<PermittedDiagnosis>
	{
		public PermittedDiagnosisMap()
		{
			ToTable("PermittedDiagnosis");
			// A CPT code lists its permitted diagnoses through PermittedDiagnoses, while the
			// client, bill type and payer keys below stay nullable.
			HasRequired(t => t.CptCode).WithMany(m => m.PermittedDiagnoses).HasForeignKey(t => t.CptCodeId);
			HasOptional(t => t.Client).WithMany().HasForeignKey(t => t.ClientId);
			HasOptional(t => t.BillType).WithMany().HasForeignKey(t => t.BillTypeId);
			HasOptional(t => t.Payer).WithMany().HasForeignKey(t => t.PayerId);
		}
	}
}
