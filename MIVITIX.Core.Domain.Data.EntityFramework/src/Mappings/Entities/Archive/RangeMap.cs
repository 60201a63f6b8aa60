/*
 * Adds no settings of its own, so Range is mapped only by the LISEntityMap base and EF
 * conventions.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class RangeMap : LISEntityMap<Range>
    {
        public RangeMap()
        {
        }
    }
}
