/*
 * Maps on-hold payment records, each requiring one invoice and one bill type.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class PaymentOnHoldMap : LISEntityMap<PaymentOnHold>
	{
		public PaymentOnHoldMap()
		{
			// Neither the invoice nor the bill type exposes a collection of these records.
			HasRequired(t => t.Invoice).WithMany().HasForeignKey(t => t.InvoiceId);
			HasRequired(t => t.BillType).WithMany().HasForeignKey(t => t.BillTypeId);
		}
	}
}
