/*
 * Maps Permission so MatchExpression is required and at most 255 long, and Grant is required.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.System
{
    using MIVITIX.Core.Domain.Data.Entities.System;
    using MIVITIX.Core.Shared.Enums;

    internal class PermissionMap : LISEntityMap<Permission>
    {
        public PermissionMap()
        {
            Property(t => t.MatchExpression).IsRequired().HasMaxLength(255);
            Property(t => t.Grant).IsRequired();
        }
    }
}
