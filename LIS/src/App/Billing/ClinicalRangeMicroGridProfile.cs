/*
 * Registers a one-way AutoMapper map from the microbiology range DTO to the grid row, matching
 * members by name.
 */
using AutoMapper;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;

namespace App.Billing
{
    class ClinicalRangeMicroGridProfile : Profile
    {
        public ClinicalRangeMicroGridProfile()
        {
            // ClinicalRangeMicroDTO => ClinicalRangeMicroGrid
            CreateMap<ClinicalRangeMicroDTO, ClinicalRangeMicroGrid>();
        }
    }
}
