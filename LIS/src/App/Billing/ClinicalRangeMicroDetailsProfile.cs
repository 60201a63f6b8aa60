/*
 * Converts microbiology clinical range DTOs to an editable details view model and back. Going
 * forward, organism and culture quantity objects are reduced to lists of their ids.
 */
using AutoMapper;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using System.Linq;

namespace App.Billing
{
    class ClinicalRangeMicroDetailsProfile : Profile
    {
        public ClinicalRangeMicroDetailsProfile()
        {
            // ClinicalRangeMicroDTO <=> ClinicalRangeMicroDetails
            CreateMap<ClinicalRangeMicroDTO, ClinicalRangeMicroDetails>()
                .ForMember(dest => dest.Organisms, opt => opt.MapFrom(src => src.Organisms.Select(i => i.Id)))
                .ForMember(dest => dest.CultureQuantities, opt => opt.MapFrom(src => src.CultureQuantities.Select(i => i.Id)))
                .ReverseMap()
                .ForMember(dest => dest.Organisms, opt => opt.Ignore())
                .ForMember(dest => dest.CultureQuantities, opt => opt.Ignore())
            ;
        }
    }
}
