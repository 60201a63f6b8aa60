/*
 * Configures the archived BillableM2MOrderSensitivity entity, stored in
 * BillableM2MOrderSensitivities. Unlike the organism and procedure maps, both of its links are
 * optional, so a row can exist with neither a sensitivity organism nor an organism test.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BillableM2MOrderSensitivityMap : LISEntityMap<BillableM2MOrderSensitivity>
    {
        public BillableM2MOrderSensitivityMap()
        {
            Map(t =>
                {
                    t.Requires(m => m.BillableType).Equals((BillableType.Susceptibilities));
                }
                );

            ToTable("BillableM2MOrderSensitivities");

            // WithMany() has no argument, so SensitivityOrganism exposes no collection that leads
            // back to these rows.
            HasOptional(t => t.SensitivityOrganism)
                .WithMany()
                .HasForeignKey(t => t.SensitivityOrganismId);

            HasOptional(t => t.OrganismTest)
                .WithMany()
                .HasForeignKey(t => t.OrganismTestId);
        }
    }
}
