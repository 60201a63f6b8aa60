/*
 * Read-only display view of a web portal announcement. AutoMapper copies the same-named DTO
 * properties in, and the text properties turn the dates and the logged-in flag into display
 * strings taken from resources.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Settings;
using System;

namespace App.Billing
{
    internal class AnnouncementDisplayModel : LISDTO
    {
        public string AnnouncementText { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool ShowToLoggedUsersOnly { get; set; }

        /// <summary>
        /// Both date texts use the same resource format string, so start and end always render
        /// alike. They are recomputed on every read.
        /// </summary>
        public string StartDateText => StartDate.ToString(ResourceStrings.GetString2(13975));

        public string EndDateText => EndDate.ToString(ResourceStrings.GetString2(13975));

        public string VisibilityText => ShowToLoggedUsersOnly
            ? ResourceStrings.GetString2(136491)
            : ResourceStrings.GetString2(136520);
    }

    internal class AnnouncementDisplayModelProfile : Profile
    {
        public AnnouncementDisplayModelProfile()
        {
            CreateMap<WebPortalAnnouncementDTO, AnnouncementDisplayModel>();
        }
    }
}
