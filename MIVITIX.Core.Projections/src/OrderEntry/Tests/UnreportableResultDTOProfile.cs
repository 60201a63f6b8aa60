/*
 * Registers a two-way AutoMapper map between UnreportableResult and its DTO, copying members with
 * matching names and no custom rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data.Entities.Results;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class UnreportableResultDTOProfile : Profile
    {
        public UnreportableResultDTOProfile()
        {
            CreateMap<UnreportableResult, UnreportableResultDTO>()
                .ReverseMap();
        }
    }
}
