/*
 * Maps web portal announcements from entity to DTO in one direction only. No reverse map is
 * declared, so DTOs cannot be mapped back.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.Entities.Settings;

namespace MIVITIX.Core.Projections.Settings
{
    public class WebPortalAnnouncementDTOProfile : Profile
    {
        public WebPortalAnnouncementDTOProfile()
        {
            CreateMap<WebPortalAnnouncement, WebPortalAnnouncementDTO>();
        }
    }
}
