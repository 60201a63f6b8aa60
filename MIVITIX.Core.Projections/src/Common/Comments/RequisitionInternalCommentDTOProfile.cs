/*
 * Sets up a two-way map between RequisitionInternalComment and RequisitionInternalCommentDTO, with
 * each direction inheriting the shared base comment member rules through IncludeBase.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Projections.Common.Comments
{
    public class RequisitionInternalCommentDTOProfile : Profile
    {
        public RequisitionInternalCommentDTOProfile()
        {
            CreateMap<RequisitionInternalComment, RequisitionInternalCommentDTO>()
                .IncludeBase<LISInternalComments, InternalCommentDTO>()
                .ReverseMap()
                .IncludeBase<InternalCommentDTO, LISInternalComments>();
        }
    }
}
