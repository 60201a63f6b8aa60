/*
 * Maps WebPortalAnnouncement with AnnouncementText required, so its column is non-nullable.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;
    internal class WebPortalAnnouncementMap: LISEntityMap<WebPortalAnnouncement>
    {
        public WebPortalAnnouncementMap()
        {
            Property(x => x.AnnouncementText).IsRequired();
        }
    }
}
