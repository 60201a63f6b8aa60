/*
 * Registers an AutoMapper profile that maps requisition internal comment DTOs to their grid rows
 * and back, matching members by name without any member overrides.
 */
using System.Linq.Expressions;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace LIS.Express.ViewModels.InternalComments
{
    public class RequisitionInternalCommentGridDTOProfile: Profile
    {
        public RequisitionInternalCommentGridDTOProfile()
        {
            CreateMap<RequisitionInternalCommentDTO, RequisitionInternalCommentGridDTO>()
                .ReverseMap();
        }
    }
}
