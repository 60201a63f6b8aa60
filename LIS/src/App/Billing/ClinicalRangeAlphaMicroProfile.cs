/*
 * Registers an AutoMapper profile that pairs microbiology alpha clinical range DTOs with the
 * details view model both ways, including TestId, ReferenceRange and ReportComment.
 */
using AutoMapper;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;

namespace App.Billing
{
    internal class ClinicalRangeAlphaMicroProfile : Profile
    {
        public ClinicalRangeAlphaMicroProfile()
        {
            // Maps ClinicalRangeAlphaMicroDTO to ClinicalRangeAlphaMicroDetails and back
            CreateMap<ClinicalRangeAlphaMicroDTO, ClinicalRangeAlphaMicroDetails>().ReverseMap();
        }
    }
}
