/*
 * Registers an AutoMapper map between the delta-check result entity and its DTO in both
 * directions, pairing members by matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using DeltaCheck = MIVITIX.Core.Domain.Data.Entities.Results.DeltaCheck;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class DeltaCheckDTOProfile : Profile
    {
        public DeltaCheckDTOProfile()
        {
            CreateMap<DeltaCheck, DeltaCheckDTO>()
                .ReverseMap();
        }
    }
}
