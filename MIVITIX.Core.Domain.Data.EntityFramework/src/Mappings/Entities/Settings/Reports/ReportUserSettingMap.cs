/*
 * Maps ReportUserSetting to exactly one required User through UserId, which cannot be null; User
 * gets no collection back.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.Reports;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings.Reports
{
    internal class ReportUserSettingMap : LISEntityMap<ReportUserSetting>
    {
        public ReportUserSettingMap()
            : base()
        {
            HasRequired(t => t.User)
                .WithMany()
                .HasForeignKey(t => t.UserId);
        }
    }
}
