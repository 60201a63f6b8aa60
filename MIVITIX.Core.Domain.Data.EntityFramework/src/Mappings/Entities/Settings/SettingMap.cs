/*
 * Maps Setting with Type limited to length 100 and uniquely indexed, so a second row with an
 * existing Type is rejected.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    internal class SettingMap : LISEntityMap<Setting>
    {
        public SettingMap()
        {
            HasIndex(x => x.Type).IsUnique();
            Property(x => x.Type).HasMaxLength(100);
            Property(x => x.Value);
        }
    }

}
