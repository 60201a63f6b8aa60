using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class PaymentMap : LISEntityMap<Payment>
	{
		public PaymentMap()
		{
			Map(t =>
			{
				// Only rows with TransactionType equal to Payment go to the Payments table;
				// TransactionType is the discriminator.
				t.Requires(m => m.TransactionType).Equals(TransactionType.Payment);
			}).ToTable("Payments");
		}
	}
}
