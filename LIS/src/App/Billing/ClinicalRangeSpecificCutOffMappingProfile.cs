/*
 * Registers a two-way AutoMapper map between the specific cut-off clinical range DTO and its
 * details view model, pairing properties by matching name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using LIS.Express.ViewModels.ClinicalRange;

namespace App.Billing
{
    internal class ClinicalRangeSpecificCutOffMappingProfile : Profile
    {
        public ClinicalRangeSpecificCutOffMappingProfile()
        {
            CreateMap<ClinicalRangeSpecificCutOffDTO, ClinicalRangeSpecificCutOffDetails>().ReverseMap();
        }
    }
}
