/*
 * An announcement text with start and end dates and a flag that restricts it to logged-in users.
 */
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    public class WebPortalAnnouncement : LISEntity
    {
        public string AnnouncementText { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool ShowToLoggedUsersOnly { get; set; }
    }
}
