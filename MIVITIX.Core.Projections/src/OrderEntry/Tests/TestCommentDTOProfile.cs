/*
 * Maps Test to TestCommentDTO and back, where the reverse direction copies only non-null DTO
 * values.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests {
    public class TestCommentDTOProfile : Profile {
        public TestCommentDTOProfile() {
            CreateMap<Test, TestCommentDTO>()
                .ReverseMap()
                .ForMember(x => x.Active, x => x.Ignore())
                .ForAllMembers(opts =>
                    opts.Condition((src, dest, srcMember) => srcMember != null));
        }
    }
}
