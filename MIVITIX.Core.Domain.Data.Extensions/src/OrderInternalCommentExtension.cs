/*
 * Builds a new OrderInternalComment with the same Text, Date, EmployeeId, Origin and OtherUser
 * values as the source. Any other members keep whatever the constructor gives them.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class OrderInternalCommentExtension
    {
        public static OrderInternalComment Clone(this OrderInternalComment self)
        {
            return new OrderInternalComment()
            {
                Text = self.Text,
                Date = self.Date,
                EmployeeId = self.EmployeeId,
                Origin = self.Origin,
                OtherUser = self.OtherUser
            };
        }
    }
}
