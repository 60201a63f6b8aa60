/*
 * Maps a row that carries a required Quantity and must reference one OrderCptCode, which reaches
 * its rows through OrderTestReferenceLabs.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class M2MTestRefLabOrderCptCodeMap : LISEntityMap<M2MTestRefLabOrderCptCode>
    {
        public M2MTestRefLabOrderCptCodeMap()
        {
            Property(m => m.Quantity).IsRequired();
            HasRequired(m => m.OrderCptCode).WithMany(c => c.OrderTestReferenceLabs).HasForeignKey(m => m.OrderCptCodeId);
        }
    }
}
