/*
 * Configures how the archived BillableM2MOrderOrganism entity is stored: it lives in the
 * BillableM2MOrderOrganisms table, must point at an organism and may point at an organism test.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Passing false makes any use of this map a compiler warning rather than an error.
    /// </summary>
    [Obsolete("This wont be used anymore.", false)]
    class BillableM2MOrderOrganismMap : LISEntityMap<BillableM2MOrderOrganism>
    {
        public BillableM2MOrderOrganismMap()
        {
            Map(t =>
                {
                    t.Requires(m => m.BillableType).Equals((BillableType.Organisms));
                }
                );

            ToTable("BillableM2MOrderOrganisms");

            HasRequired(t => t.Organism)
                .WithMany()
                .HasForeignKey(t => t.OrganismId);

            HasOptional(t => t.OrganismTest)
                .WithMany()
                .HasForeignKey(t => t.OrganismTestId);
        }
    }
}
