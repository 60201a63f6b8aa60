/*
 * Maps the obsolete TravelFee entity so that every fee must reference a CptCode row through a
 * non-null CptCodeId, listed in that row's TravelFees.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class TravelFeeMap : LISEntityMap<TravelFee>
    {
         public TravelFeeMap()
        {
            HasRequired(t => t.CptCode)
                .WithMany(m => m.TravelFees)
                .HasForeignKey(t => t.CptCodeId);
        }
    }
}
