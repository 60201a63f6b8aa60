/*
 * Registers an AutoMapper profile that builds alpha clinical range grid rows from DTOs and back,
 * copying same-named members such as Result and Flag.
 */
using AutoMapper;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;

namespace App.Billing
{
    internal class ClinicalRangeAlphaGridProfile : Profile
    {
        public ClinicalRangeAlphaGridProfile()
        {
            // Maps from ClinicalRangeAlphaDTO to ClinicalRangeAlphaGrid and back
            CreateMap<ClinicalRangeAlphaDTO, ClinicalRangeAlphaGrid>().ReverseMap();
        }
    }
}
