/*
 * Converts an internal comment between its order and requisition forms by building a new object
 * and copying Text, EmployeeId, Origin, OtherUser and Date. Any other members keep the new
 * object's defaults, and the source is left unchanged.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public static class InternalCommentHelper
    {
        /// <summary>
        /// Passing null throws a NullReferenceException on the first property read.
        /// </summary>
        public static RequisitionInternalComment ConvertFromOrderToRequisition(OrderInternalComment self)
        {
            return new RequisitionInternalComment
            {
                Text = self.Text,
                EmployeeId = self.EmployeeId,
                Origin = self.Origin,
                OtherUser = self.OtherUser,
                Date = self.Date
            };
        }

        public static OrderInternalComment ConvertFromRequisitionToOrdern(RequisitionInternalComment self)
        {
            return new OrderInternalComment
            {
                Text = self.Text,
                EmployeeId = self.EmployeeId,
                Origin = self.Origin,
                OtherUser = self.OtherUser,
                Date = self.Date
            };
        }
    }
}
