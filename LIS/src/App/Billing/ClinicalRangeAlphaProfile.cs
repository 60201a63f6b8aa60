/*
 * Registers an AutoMapper profile that pairs alpha clinical range DTOs with the details view model
 * both ways, including TestId, ReferenceRange and ReportComment.
 */
using AutoMapper;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;

namespace App.Billing
{
    internal class ClinicalRangeAlphaProfile : Profile
    {
        public ClinicalRangeAlphaProfile()
        {
            // Maps from ClinicalRangeAlphaDTO to ClinicalRangeAlphaDetails and back
            CreateMap<ClinicalRangeAlphaDTO, ClinicalRangeAlphaDetails>().ReverseMap();
        }
    }
}
