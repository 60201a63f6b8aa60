/*
 * Maps the archived BilledEntityFree entity with two optional links, to a CPT code and to an
 * invoice, so both foreign keys may be null.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BilledEntityFreeMap : LISEntityMap<BilledEntityFree>
    {
        public BilledEntityFreeMap()
        {
            HasOptional(bef => bef.CptCode)
                .WithMany()
                .HasForeignKey(bef => bef.CptCodeId);

            // Ties these rows to the invoice's BilledEntitiesFree collection.
            HasOptional(bef => bef.Invoice)
                .WithMany(io => io.BilledEntitiesFree)
                .HasForeignKey(bef => bef.InvoiceId);
        }
    }
}
