/*
 * Maps the Refund entity through a Map call that names its table "Refund".
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class RefundMap : LISEntityMap<Refund>
    {
        public RefundMap()
        {
            // The table name is what this Map call sets.
            Map(t => t.Requires(m => m.TransactionType).Equals(TransactionType.Refund)).ToTable("Refund");
        }
    }
}
