/*
 * Ties each archived approved payment to exactly one online payment and one invoice through
 * non-null foreign keys.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	internal class ApprovedPaymentMap : LISEntityMap<ApprovedPayment>
	{
		public ApprovedPaymentMap()
		{
			HasRequired(m => m.OnlinePayment)
				.WithMany(m => m.ApprovedPayments)
				.HasForeignKey(m => m.OnlinePaymentId);

			// Both ends expose an ApprovedPayments collection, so the entity joins online payments
			// and invoices many-to-many.
			HasRequired(m => m.Invoice)
				.WithMany(i => i.ApprovedPayments)
				.HasForeignKey(m => m.InvoiceId);
		}
	}
}
