/*
 * Maps an order test to the microbiology release DTO only by inheriting the ResultReleaseDTO base
 * map; no members are added or overridden.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class ResultReleaseMicrobiologyDTOProfile : Profile
    {
        public ResultReleaseMicrobiologyDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultReleaseMicrobiologyDTO>()
                .IncludeBase<M2MOrderTest, ResultReleaseDTO>();
        }
    }
}
