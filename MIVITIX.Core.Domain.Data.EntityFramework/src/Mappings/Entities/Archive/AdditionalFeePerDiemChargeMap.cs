/*
 * Maps the archived per-diem charge tied to an additional fee into its own table, with a required
 * link to that fee.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	internal class AdditionalFeePerDiemChargeMap : LISEntityMap<AdditionalFeePerDiemCharge>
	{
		public AdditionalFeePerDiemChargeMap()
		{
			Map(t =>
				{ t.Requires(m => m.PerDiemType).Equals(InvoicePerDiemType.AdditionalFee); });

			ToTable("AdditionalFeePerDiemCharges");

			// WithMany() takes no lambda, so the fee exposes no collection of its charges;
			// AdditionalFeeId must point at an existing fee.
			HasRequired(t => t.AdditionalFee)
				.WithMany().HasForeignKey(t => t.AdditionalFeeId);
		}
	}
}
