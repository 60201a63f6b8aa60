/*
 * Holds an internal comment grid row for a patient, adding a patient id to the base row.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace LIS.Express.ViewModels.InternalComments
{
    public class PatientInternalCommentGridDTO: InternalCommentGridDTO
    {
        public PatientInternalCommentGridDTO()
        {
            
        }
        public int PatientId { get; set; }
    }
}
