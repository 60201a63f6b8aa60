/*
 * Registers two-way AutoMapper maps between the open clinical range DTO and two view models, a
 * grid row and a details form. Each profile pairs properties only by matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using LIS.Express.ViewModels.ClinicalRange;

namespace App.Billing
{
    internal class ClinicalRangeOpenGridMappingProfile : Profile
    {
        public ClinicalRangeOpenGridMappingProfile()
        {
            CreateMap<ClinicalRangeOpenDTO, ClinicalRangeOpenGrid>().ReverseMap();
        }
    }

    internal class ClinicalRangeOpenDetailsMappingProfile : Profile
    {
        public ClinicalRangeOpenDetailsMappingProfile()
        {
            CreateMap<ClinicalRangeOpenDTO, ClinicalRangeOpenDetails>().ReverseMap();
        }
    }
}
