/*
 * Registers a two-way AutoMapper map between ClinicalRangeTiterDTO and ClinicalRangeTiterGrid;
 * ReverseMap adds the grid-to-DTO direction.
 */
using AutoMapper;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;


namespace App.Billing
{
    class ClinicalRangeTiterGridProfile : Profile
    {
        public ClinicalRangeTiterGridProfile()
        {
            CreateMap<ClinicalRangeTiterDTO, ClinicalRangeTiterGrid>()
            .ReverseMap();

        }

    }
}
