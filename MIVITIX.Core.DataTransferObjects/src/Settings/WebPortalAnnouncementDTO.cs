/*
 * Holds an announcement for the web portal with its text, start and end dates, and whether only
 * logged-in users see it.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Settings
{
    public class WebPortalAnnouncementDTO : LISDTO
    {
        public string AnnouncementText { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool ShowToLoggedUsersOnly { get; set; }
    }
}
