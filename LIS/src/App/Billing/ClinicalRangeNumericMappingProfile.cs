/*
 * Registers a two-way AutoMapper map between numeric clinical range DTOs and grid rows. The normal
 * and critical bounds and the unit field are renamed; all other properties pair by matching name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using LIS.Express.ViewModels.ClinicalRange;

namespace App.Billing
{
    internal class ClinicalRangeNumericMappingProfile : Profile
    {
        public ClinicalRangeNumericMappingProfile()
        {
            CreateMap<ClinicalRangeNumericDTO, ClinicalRangeNumericGrid>()
                .ForMember(cr => cr.MinNormal, opt => opt.MapFrom(cr => cr.NormalFrom))
                .ForMember(cr => cr.MaxNormal, opt => opt.MapFrom(cr => cr.NormalTo))
                .ForMember(cr => cr.MinCritical, opt => opt.MapFrom(cr => cr.CriticalFrom))
                .ForMember(cr => cr.MaxCritical, opt => opt.MapFrom(cr => cr.CriticalTo))
                .ForMember(cr => cr.MeasuringUnit, opt => opt.MapFrom(cr => cr.UnitOfMeasure)).ReverseMap();
        }
    }
}
