/*
 * An AutoMapper profile that maps order-test link entities to their DTO and back. The reverse
 * direction fills only the entity's own members and leaves the linked test, order and documents
 * untouched.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    /// <summary>
    /// Mapping rules are declared in the constructor, which AutoMapper runs when the profile is
    /// added to a configuration.
    /// </summary>
    public class M2MOrderTestDTOProfile : Profile
    {
        /// <summary>
        /// ReverseMap would turn each flattening MapFrom into a write back along the same path, so
        /// a DTO could overwrite the linked test, reference lab or order. The Ignore calls stop
        /// that, and Documents is skipped because a list of ids cannot become document entities.
        /// </summary>
        public M2MOrderTestDTOProfile()
        {
            // Test, reference lab and order fields are flattened from navigation properties, so
            // those must be loaded or projected before mapping; documents reduce to their ids.
            CreateMap<M2MOrderTest, M2MOrderTestDTO>()
                .ForMember(x => x.TestType, x => x.MapFrom(c => c.Test.Type))
                .ForMember(x => x.TestCode, x => x.MapFrom(c => c.Test.Code))
                .ForMember(x => x.TestName, x => x.MapFrom(c => c.Test.Name))
                .ForMember(x => x.ReferenceLabName, x => x.MapFrom(c => c.Test.ReferenceLab.Name))
                .ForMember(x => x.OrderEntryAlert, x => x.MapFrom(c => c.Order.OrderEntryAlert))
                .ForMember(x => x.Documents, x => x.MapFrom(c => c.Documents.Select(d => d.Id)))
                .ForMember(x => x.ReleaseDate, x => x.MapFrom(c => c.Order.ReleasedDate))
                .ForMember(x => x.ResearchOnly, x => x.MapFrom(c => c.Test.ResearchOnly))
                .ForMember(x => x.FrequencyLimitations, x => x.MapFrom(c => c.Test.FrequencyLimitations))
                .ReverseMap()
                .ForMember(x => x.Documents, x => x.Ignore())
                .ForPath(x => x.Test.Type, x => x.Ignore())
                .ForPath(x => x.Test.Code, x => x.Ignore())
                .ForPath(x => x.Test.Name, x => x.Ignore())
                .ForPath(x => x.Test.ReferenceLab.Name, x => x.Ignore())
                .ForPath(x => x.Order.OrderEntryAlert, x => x.Ignore())
                .ForPath(x => x.Order.ReleasedDate, x => x.Ignore())
                .ForPath(x => x.Test.ResearchOnly, x => x.Ignore())
                .ForPath(x => x.Test.FrequencyLimitations, x => x.Ignore());
        }
    }
}
