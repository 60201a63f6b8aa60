/*
 * Registers BillingFile with no settings of its own, so its mapping comes entirely from the base
 * map and EF conventions.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BillingFileMap : LISEntityMap<BillingFile>
    {

        public BillingFileMap()
        {
        }
    }
}
