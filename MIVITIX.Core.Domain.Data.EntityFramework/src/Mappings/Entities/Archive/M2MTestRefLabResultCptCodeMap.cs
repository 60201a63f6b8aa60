/*
 * Mirrors the order-side mapping for results: a row with a required Quantity must reference one
 * ResultCptCode, reached back through ResultTestReferenceLabs.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class M2MTestRefLabResultCptCodeMap : LISEntityMap<M2MTestRefLabResultCptCode>
    {
        public M2MTestRefLabResultCptCodeMap()
        {
            Property(m => m.Quantity).IsRequired();
            HasRequired(m => m.ResultCptCode).WithMany(c => c.ResultTestReferenceLabs).HasForeignKey(m => m.ResultCptCodeId);
        }
    }
}
