/*
 * Registers AutoMapper maps that fill ChangeDetailEntryGrid rows from change detail DTOs.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class ChangeDetailEntryGridProfile : Profile
    {
        public ChangeDetailEntryGridProfile()
        {
            CreateMap<ChangeDetailEntryDTO, ChangeDetailEntryGrid>();
            // ReverseMap also lets a grid row map back to the base DTO.
            CreateMap<ChangeEntryBaseDTO, ChangeDetailEntryGrid>()
                .ReverseMap();
        }
    }
}
