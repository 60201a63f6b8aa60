/*
 * Sets up a two-way map between the document setting entity and its DTO, so settings can be read
 * out and written back by matching member names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.Entities.Settings;

namespace MIVITIX.Core.Projections.Settings
{
    public class DocumentSettingDTOProfile : Profile
    {       
        public DocumentSettingDTOProfile()
        {
            CreateMap<DocumentSetting, DocumentSettingDTO>().ReverseMap();
        }
    }
}
