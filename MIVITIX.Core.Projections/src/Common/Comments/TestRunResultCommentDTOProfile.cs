/*
 * Creates a two-way AutoMapper map between TestRunResultComment and its DTO, so DTOs can be mapped
 * back onto entities by member name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Projections.Common.Comments
{
    public class TestRunResultCommentDTOProfile : Profile
    {
        public TestRunResultCommentDTOProfile()
        {
            CreateMap<TestRunResultComment, TestRunResultCommentDTO>()
                .ReverseMap();
        }
    }
}
