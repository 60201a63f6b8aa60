/*
 * Registers an AutoMapper profile that maps patient internal comment DTOs to their grid rows and
 * back, matching members by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace LIS.Express.ViewModels.InternalComments
{
    public class PatientInternalCommentGridDTOProfile: Profile
    {
        public PatientInternalCommentGridDTOProfile()
        {
            CreateMap<PatientInternalCommentDTO, PatientInternalCommentGridDTO>()
                .ReverseMap();
        }
    }
}
