/*
 * Registers the two-way AutoMapper map between change entry DTOs and their grid rows.
 */
using System.Linq;
using AutoMapper;
using LIS.Express.ViewModels.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class ChangeEntryGridProfile : Profile
    {
        public ChangeEntryGridProfile()
        {
            CreateMap<ChangeEntryDTO, ChangeEntryGrid>()
                .ForMember(d => d.HasChanges, opt => opt.MapFrom(s => s.Changes.Any()))
                .ReverseMap();
        }
    }
}
