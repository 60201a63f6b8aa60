using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Projections.Common.Comments
{
    public class InternalCommentDTOProfile : Profile
    {
        public InternalCommentDTOProfile()
        {
            // The shared internal comment map that the order and requisition comment maps include
            // in both directions; members match by name.
            CreateMap<LISInternalComments, InternalCommentDTO>()
                .ReverseMap();
        }
    }
}
