/*
 * Marks SystemSetting's links to its seven setting groups as optional, so a row can exist without
 * any of them. No With call or foreign key is named, so the other end of each link follows Entity
 * Framework conventions.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    internal class SystemSettingMap : LISEntityMap<SystemSetting>
    {
        public SystemSettingMap()
        {
            HasOptional(x => x.ReportSetting);
            HasOptional(x => x.NotificationSetting);
            HasOptional(x => x.DocumentSetting);
            HasOptional(x => x.BillingSetting);
            HasOptional(x => x.TransmissionSetting);
            HasOptional(x => x.ResultSetting);
            HasOptional(x => x.GeneralSetting);
        }
    }
}
