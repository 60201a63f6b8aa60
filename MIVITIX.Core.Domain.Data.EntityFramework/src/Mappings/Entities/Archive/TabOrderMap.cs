/*
 * Requires FormName, ControlName and DisplayName on each TabOrder and adds an optional one-way
 * link to a TabParent.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class TabOrderMap : LISEntityMap<TabOrder>
    {
        public TabOrderMap()
        {
            Property(t => t.FormName).IsRequired();

            Property(t => t.ControlName).IsRequired();

            Property(t => t.DisplayName).IsRequired();

            // TabParentId is nullable, so an entry may have no parent, and the parent has no
            // collection of its children.
            HasOptional(t => t.TabParent).WithMany().HasForeignKey(t => t.TabParentId);
        }
    }
}
