/*
 * Makes RemarkCode's Code and Description mandatory and stores the entity in the RemarkCodes
 * table.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class RemarkCodeMap : LISEntityMap<RemarkCode>
    {
        public RemarkCodeMap()
        {
            Property(t => t.Code).IsRequired();

            Property(t => t.Description).IsRequired();

            // Sets the table name explicitly rather than using EF's naming convention.
            ToTable("RemarkCodes");
        }
    }
}
