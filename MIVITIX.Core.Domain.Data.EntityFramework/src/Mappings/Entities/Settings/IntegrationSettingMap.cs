/*
 * Maps IntegrationSetting with IntegrationId as its primary key, so each IntegrationId value can
 * appear in only one row.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    internal class IntegrationSettingMap : LISEntityMap<IntegrationSetting>
    {
        public IntegrationSettingMap()
        {
            HasKey(m => m.IntegrationId);
        }
    }
}
