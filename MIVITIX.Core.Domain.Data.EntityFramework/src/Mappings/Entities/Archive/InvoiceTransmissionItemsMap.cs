/*
 * Maps InvoiceTransmissionItems to the TransmissionInvoiceItems table, and each row must reference
 * one invoice.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class InvoiceTransmissionItemsMap : LISEntityMap<InvoiceTransmissionItems>
    {
        public InvoiceTransmissionItemsMap()
        {
            Map(t => { t.Requires(m => m.Type).Equals(TransmissionItemsType.Invoice); });
            ToTable("TransmissionInvoiceItems");
            // WithMany() leaves the invoice without a collection of these items.
            HasRequired(t => t.Invoice).WithMany();
        }
    }
}
