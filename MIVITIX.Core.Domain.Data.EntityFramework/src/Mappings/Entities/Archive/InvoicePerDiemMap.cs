/*
 * Maps InvoicePerDiem to its own table and links it many-to-many with orders.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class InvoicePerDiemMap : LISEntityMap<InvoicePerDiem>
    {
        public InvoicePerDiemMap()
        {
            Map(t => { t.Requires(m => m.TransactionType).Equals(TransactionType.InvoicePerDiem); });
            ToTable("InvoicePerDiem");
            // With collections on both sides, Entity Framework stores the pairs in a join table
            // instead of a foreign key column.
            HasMany(t => t.Orders).WithMany(t => t.InvoicePerDiems);
        }
    }
}
