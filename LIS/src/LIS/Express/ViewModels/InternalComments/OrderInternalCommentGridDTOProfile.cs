/*
 * Registers an AutoMapper profile that maps order internal comment DTOs to their grid rows and
 * back.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace LIS.Express.ViewModels.InternalComments
{
    public class OrderInternalCommentGridDTOProfile: Profile
    {
        public OrderInternalCommentGridDTOProfile()
        {
            CreateMap<OrderInternalCommentDTO, OrderInternalCommentGridDTO>()
                .ReverseMap();
        }
    }
}
