/*
 * Maps a join entity that pairs an AditionalFee with a CptCode and carries a required Quantity.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class M2MAdditionalFeeCptCodeMap : LISEntityMap<M2MAdditionalFeeCptCode>
    {
        public M2MAdditionalFeeCptCodeMap()
        {
            Property(t => t.Quantity).IsRequired();
            // Both links are required, so a pair cannot be saved without either key.
            HasRequired(t => t.AditionalFee).WithMany(m => m.CptCodes).HasForeignKey(t => t.AditionalFeeId);
            HasRequired(t => t.CptCode).WithMany(m => m.AdditionalFees).HasForeignKey(t => t.CptCodeId);
        }
    }
}
