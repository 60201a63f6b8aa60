using System.Linq;
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Projections.Results;

/// <summary>
/// Provides AutoMapper configurations for releasing test
/// results.
/// </summary>
public class ResultReleaseDTOProfile : Profile
{
    /// <summary>
    /// The default constructor for this Profile used in AutoMapper.
    /// </summary>
    public ResultReleaseDTOProfile()
    {
        // Only document ids are carried, so the DTO holds no document entities. A test with no
        // documents gives an empty id list. Result type and test type are read through the Test
        // navigation.
        CreateMap<M2MOrderTest, ResultReleaseDTO>()
               .ForMember(x => x.OrderId, m => m.MapFrom(m => m.OrderId))
               .ForMember(x => x.ResultType, m => m.MapFrom(m => m.Test.ResultType))
               .ForMember(x => x.Type, m => m.MapFrom(m => m.Test.Type))
               .ForMember(x => x.DocumentIds, m => m.MapFrom(m => m.Documents.Select(d => d.Id)))
               .ForMember(x => x.Sort, m => m.MapFrom(m => (m.Test.TestGroup != null ? m.Test.TestGroup.OrdinalNumber : 0) * 1000 + m.Test.Sort));
    }
}
