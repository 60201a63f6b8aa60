/*
 * Maps the M2MOrderAdditionalFees table, where each row must reference an AditionalFee that lists
 * it in M2MOrderAdditionalFees. Only the fee side is configured here.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class M2MOrderAdditionalFeesMap : LISEntityMap<M2MOrderAdditionalFees>
    {
        public M2MOrderAdditionalFeesMap()
        {
            ToTable("M2MOrderAdditionalFees");
            HasRequired(t => t.AditionalFee).WithMany(t => t.M2MOrderAdditionalFees).HasForeignKey(t => t.AditionalFeeId);
        }
    }
}
