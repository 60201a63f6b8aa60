/*
 * Sets up a two-way map between the billing setting entity and its DTO, so settings can be read
 * out and written back by matching member names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Projections.Settings
{
    public class BillingSettingDTOProfile : Profile
    {       
        public BillingSettingDTOProfile()
        {
            CreateMap<BillingSetting, BillingSettingDTO>().ReverseMap();
        }
    }
}
