/*
 * Registers a two-way AutoMapper map between the ratio-formula test item entity and its DTO,
 * pairing members by matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class RatioFormulaDTOProfile : Profile
    {
        public RatioFormulaDTOProfile()
        {
            CreateMap<RatioFormulaItemTest, RatioFormulaDTO>()
                .ReverseMap();
        }
    }
}
