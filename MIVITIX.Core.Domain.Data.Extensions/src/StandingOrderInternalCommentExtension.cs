/*
 * Copies a comment's text, date, author, origin and order id onto a standing-order internal
 * comment entity in one call.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class StandingOrderInternalCommentExtension
    {
        public static void FillWith(this StandingOrderInternalComment standingOrderInternalComment,
            string comment, System.DateTime date, int? userId, int standingOrderId, LocationType? formType = default, string otherUser = "")
        {
            // Text is stored trimmed and upper-cased, so the comment must not be null.
            standingOrderInternalComment.Text = comment.Trim().ToUpper();
            standingOrderInternalComment.Date = date;
            standingOrderInternalComment.EmployeeId = userId;
            standingOrderInternalComment.OtherUser = otherUser;
            // When no form type is given, Origin is left unchanged.
            if (formType != null)
            {
                standingOrderInternalComment.Origin = formType.Value;
            }
            standingOrderInternalComment.StandingOrderId = standingOrderId;
        }
    }
}
