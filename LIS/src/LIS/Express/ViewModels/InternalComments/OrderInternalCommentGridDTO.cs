/*
 * Holds an internal comment grid row for an order, adding a patient id to the base row.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace LIS.Express.ViewModels.InternalComments
{
    public class OrderInternalCommentGridDTO: InternalCommentGridDTO
    {
        public OrderInternalCommentGridDTO()
        {
            
        }
        public int PatientId { get; set; }
    }
}
