/*
 * Registers an AutoMapper profile that pairs microbiology alpha clinical range DTOs with their
 * grid rows in both directions, copying members by matching name.
 */
using AutoMapper;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;

namespace App.Billing
{
    internal class ClinicalRangeAlphaMicroGridProfile : Profile
    {
        public ClinicalRangeAlphaMicroGridProfile()
        {
            // Maps ClinicalRangeAlphaMicroDTO to ClinicalRangeAlphaMicroGrid and back
            CreateMap<ClinicalRangeAlphaMicroDTO, ClinicalRangeAlphaMicroGrid>().ReverseMap();
        }
    }
}
