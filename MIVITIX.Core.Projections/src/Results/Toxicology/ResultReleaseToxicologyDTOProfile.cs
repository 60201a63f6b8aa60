/*
 * Registers an AutoMapper map from an order-test entity to the toxicology release DTO that sets no
 * members of its own and inherits the base ResultReleaseDTO map's configuration.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Toxicology
{
    public class ResultReleaseToxicologyDTOProfile : Profile
    {
        public ResultReleaseToxicologyDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultReleaseToxicologyDTO>()
                .IncludeBase<M2MOrderTest, ResultReleaseDTO>();
        }
    }
}
