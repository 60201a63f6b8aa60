/*
 * Holds an internal comment grid row for a requisition, adding a patient id to the base row.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace LIS.Express.ViewModels.InternalComments
{
    public class RequisitionInternalCommentGridDTO: InternalCommentGridDTO
    {
        public RequisitionInternalCommentGridDTO()
        {
            
        }
        public int PatientId { get; set; }
    }
}
