/*
 * Registers an AutoMapper map from ClinicalRangeSpecificCutOffDTO to
 * ClinicalRangeSpecificCutOffGrid and, through ReverseMap, from the grid back to the DTO.
 */
using AutoMapper;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;

namespace App.Billing
{
    class ClinicalRangeSpecificCutOffProfile : Profile
    {
        public ClinicalRangeSpecificCutOffProfile()
        {
            CreateMap<ClinicalRangeSpecificCutOffDTO, ClinicalRangeSpecificCutOffGrid>()
            .ReverseMap();
        }

    }
}
