/*
 * Maps the archived BilledEntity entity: a place-of-service column of at most three characters, an
 * optional CPT code, a required billable entity and a required invoice whose BilledEntities
 * collection lists it.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BilledEntityMap : LISEntityMap<BilledEntity>
    {
        public BilledEntityMap()
        {
            Property(t => t.PlaceOfService)
                .HasMaxLength(3);

            HasOptional(t => t.CptCode)
                .WithMany()
                .HasForeignKey(t => t.CptCodeId);

            HasRequired(t => t.BillableEntity)
                .WithMany()
                .HasForeignKey(t => t.BillableEntityId);

            // Cascade is off, so an invoice cannot be deleted while billed entities still point at
            // it.
            HasRequired(t => t.Invoice)
                .WithMany(t => t.BilledEntities)
                .HasForeignKey(t => t.InvoiceId)
                .WillCascadeOnDelete(false);
        }
    }
}
