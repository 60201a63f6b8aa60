/*
 * Links each RequisitionAdditionalFee to a required AditionalFee, whose Requisitions collection
 * lists them.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class RequisitionAdditionalFeeMap : LISEntityMap<RequisitionAdditionalFee>
    {
        public RequisitionAdditionalFeeMap()
        {
            // This link is required, so AditionalFeeId is non-nullable.
            HasRequired(t => t.AditionalFee)
                .WithMany(t => t.Requisitions)
                .HasForeignKey(t => t.AditionalFeeId);
        }
    }
}
