/*
 * Maps the archived BillableM2MOrderTravelFee entity to the BillableM2MOrderTravelFees table, with
 * one required link to its travel fee.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BillableM2MOrderTravelFeeMap : LISEntityMap<BillableM2MOrderTravelFee>
    {
        public BillableM2MOrderTravelFeeMap()
        {
            Map(t =>
                {
                    t.Requires(m => m.BillableType).Equals((BillableType.Fees));
                }
            );

            ToTable("BillableM2MOrderTravelFees");

            // The foreign key is TravelFeeId, and the travel fee side exposes no collection of
            // these rows.
            HasRequired(t => t.TravelFee)
                .WithMany()
                .HasForeignKey(m => m.TravelFeeId);

        }

    }
}
