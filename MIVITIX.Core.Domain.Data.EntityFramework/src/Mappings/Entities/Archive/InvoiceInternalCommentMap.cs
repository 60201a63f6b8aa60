/*
 * Maps internal comments that belong to an invoice and may name an employee and an origin.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class InvoiceInternalCommentMap : LISEntityMap<InvoiceInternalComment>
    {
        public InvoiceInternalCommentMap()
        {
            Property(t => t.Origin).IsOptional();
            // This link is required, so every comment must carry an InvoiceId, and the invoice
            // reaches its comments through InternalComments.
            HasRequired(t => t.Invoice).WithMany(m => m.InternalComments).HasForeignKey(t => t.InvoiceId);
            HasOptional(t => t.Employee).WithMany().HasForeignKey(t => t.EmployeeId);
        }
    }
}
