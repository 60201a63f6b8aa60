/*
 * Maps CustomReportUserSetting so each row needs one report and one user, linked through the
 * required ReportId and UserId foreign keys.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings.Reports
{
    using MIVITIX.Core.Domain.Data.Entities.Settings.Reports;

    internal class CustomReportUserSettingMap : LISEntityMap<CustomReportUserSetting>
    {
        public CustomReportUserSettingMap()
        {
            this.HasRequired(t => t.Report)
                .WithMany(t => t.CustomReportUserSettings)
                .HasForeignKey(t => t.ReportId);

            // Calling WithMany with no argument leaves User with no collection back to these
            // settings.
            this.HasRequired(t => t.User)
                .WithMany()
                .HasForeignKey(t => t.UserId);
        }
    }
}
