/*
 * Maps NotificationSetting's header column and five email collections. Each collection is a
 * many-to-many relationship with no navigation back, and four of the join tables take convention
 * names.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    internal class NotificationSettingMap : LISEntityMap<NotificationSetting>
    {
        public NotificationSettingMap()
        {
            Property(x => x.Header);
            HasMany(x => x.StatEmail).WithMany();
            HasMany(x => x.TimeTestEmail).WithMany();
            HasMany(x => x.StandingOrderEmail).WithMany();
            HasMany(x => x.CollectedRequisitionEmail).WithMany();
            // This join table and its key columns are named explicitly: the left key holds the
            // NotificationSetting id, and the right key holds the id of the ContactPortalEmail
            // element.
            HasMany(x => x.ContactPortalEmail).WithMany()
                .Map(m =>
                {
                    m.ToTable("M2MNotificationSettingDestinationContactPortal");
                    m.MapLeftKey("NotificationSettingId");
                    m.MapRightKey("DestinationId");
                });
        }
    }
}
