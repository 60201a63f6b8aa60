/*
 * Maps OrderInternalComment to OrderInternalCommentDTO and back, and reuses the
 * LISInternalComments to InternalCommentDTO base configuration in each direction through
 * IncludeBase.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Projections.Common.Comments
{
    public class OrderInternalCommentDTOProfile : Profile
    {
        public OrderInternalCommentDTOProfile()
        {
            CreateMap<OrderInternalComment, OrderInternalCommentDTO>()
                .IncludeBase<LISInternalComments, InternalCommentDTO>()
                .ReverseMap()
                .IncludeBase<InternalCommentDTO, LISInternalComments>();
        }
    }
}
