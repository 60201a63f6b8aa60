/*
 * Maps an order-test link to the microbiology alpha release DTO with no rules of its own. Its
 * member settings come from the M2MOrderTest-to-ResultReleaseDTO map through IncludeBase, with
 * name matching covering the rest.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.MicrobiologyAlphas
{
    public class ResultReleaseMicrobiologyAlphaDTOProfile : Profile
    {
        public ResultReleaseMicrobiologyAlphaDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultReleaseMicrobiologyAlphaDTO>()
                .IncludeBase<M2MOrderTest, ResultReleaseDTO>();
        }
    }

}
