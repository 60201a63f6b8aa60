using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class PerDiemChargeMap : LISEntityMap<PerDiemCharge>
	{
		public PerDiemChargeMap()
		{
			Map(t =>
			{
				// PerDiemType is the discriminator, and this type matches only the PerDiem value.
				t.Requires(m => m.PerDiemType).Equals(InvoicePerDiemType.PerDiem);
			});
		}
	}
}
