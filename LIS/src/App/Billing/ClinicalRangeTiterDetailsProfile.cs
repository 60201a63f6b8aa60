/*
 * Registers a two-way AutoMapper map between ClinicalRangeTiterDTO and the
 * ClinicalRangeTiterDetails view model, with ReverseMap supplying the view-model-to-DTO direction.
 */
using AutoMapper;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;


namespace App.Billing
{
    class ClinicalRangeTiterDetailsProfile : Profile
    {
        public ClinicalRangeTiterDetailsProfile()
        {
            CreateMap<ClinicalRangeTiterDTO, ClinicalRangeTiterDetails>()
            .ReverseMap();
        }

    }
}
