/*
 * Registers an AutoMapper profile that pairs internal comment DTOs with grid rows in both
 * directions.
 */
using System.Linq.Expressions;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace LIS.Express.ViewModels.InternalComments
{
    public class InternalCommentGridDTOProfile : Profile
    {
        public InternalCommentGridDTOProfile()
        {
            // When mapping from the DTO, Added is skipped, so the grid row keeps its existing or
            // default value.
            CreateMap<InternalCommentDTO, InternalCommentGridDTO>()
                .ForMember(InternalCommentGridDTO => InternalCommentGridDTO.Added, cfg => cfg.Ignore())
                .ReverseMap();
        }
    }
}
