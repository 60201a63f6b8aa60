/*
 * Maps the archived BillableM2MOrderTest entity to the BillableM2MOrderTests table, with one
 * required link to its test.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BillableM2MOrderTestMap : LISEntityMap<BillableM2MOrderTest>
    {
        public BillableM2MOrderTestMap()
        {
            Map(t =>
            {
                t.Requires(m => m.BillableType).Equals((BillableType.Tests));
            }
                );

            ToTable("BillableM2MOrderTests");

            // The link is required, so TestId is a non-nullable column and a row without a test
            // cannot be saved.
            HasRequired(t => t.Test)
                .WithMany()
                .HasForeignKey(t => t.TestId);

        }
    }
}
