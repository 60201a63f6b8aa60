/*
 * Maps BlankRequisitionSetting to one required Client and a Tests set in its own join table. That
 * set is kept apart from the ordered rows mapped by M2MBlankRequisitionSettingTestMap.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings.BlankRequisitions
{
    internal class BlankRequisitionSettingMap : LISEntityMap<BlankRequisitionSetting>
    {
        public BlankRequisitionSettingMap()
            : base()
        {
            HasRequired(t => t.Client)
                .WithMany()
                .HasForeignKey(t => t.ClientId);
            HasMany(t => t.Tests)
                .WithMany();
        }
    }
}
