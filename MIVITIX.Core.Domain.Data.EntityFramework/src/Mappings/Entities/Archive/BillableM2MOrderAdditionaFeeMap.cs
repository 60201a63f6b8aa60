using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	internal class BillableM2MOrderAdditionaFeeMap : LISEntityMap<BillableM2MOrderAdditionaFee>
	{
		public BillableM2MOrderAdditionaFeeMap()
		{
			// Billables with a row in this table become this type; Requires(...).Equals adds no
			// condition, as BillableType is a plain column set by the constructor. Each needs an
			// existing fee through AditionalFeeId.
			Map(t =>
				{ t.Requires(m => m.BillableType).Equals(BillableType.AdditionalFee); });

			ToTable("BillableM2MOrderAdditionaFees");

			HasRequired(t => t.AditionalFee)
				.WithMany().HasForeignKey(t => t.AditionalFeeId);
		}
	}
}
