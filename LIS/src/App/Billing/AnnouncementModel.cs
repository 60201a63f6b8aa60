/*
 * Editable announcement model mapped both ways against WebPortalAnnouncementDTO, so AutoMapper can
 * load same-named properties from the DTO and also write them back to it.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Settings;
using System;

namespace App.Billing
{
    internal class AnnouncementModel : LISDTO
    {
        public string AnnouncementText { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool ShowToLoggedUsersOnly { get; set; }
    }

    internal class AnnouncementModelProfile : Profile
    {
        public AnnouncementModelProfile()
        {
            CreateMap<WebPortalAnnouncementDTO, AnnouncementModel>().ReverseMap();
        }
    }
}
