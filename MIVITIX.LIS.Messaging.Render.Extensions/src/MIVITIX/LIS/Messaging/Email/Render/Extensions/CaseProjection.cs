/*
 * Flattens a case entity into the view model used for email rendering, turning enum values into
 * display text and each internal comment into a small comment view model.
 */
using System.Linq;
using MIVITIX.LIS.Messaging.Email.Render.ViewModel;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Messaging.Email.Render.Extensions
{
    public static class CaseProjection
    {
        public static CaseViewModel Order2ReportRuleViewModelProjection(this Case @case)
        {
            var vm = new CaseViewModel
            {
                Code = @case.Code,
                Priority = EnumHelper.ValueToString<CasePriority>(@case.Priority, true),
                Status = EnumHelper.ValueToString<CaseStatus>(@case.Status, true),
                CreatedBy = @case.CreatedByText()
            };

            vm.Assignee = @case.Assignee.GetFullName();
            vm.Subject = @case.Subject;
            vm.Description = @case.Description;

            // Newest comments come first; the query is only assigned here, so it runs when the
            // view model is enumerated, not inside this method.
            vm.InternalComments = @case.InternalComments
                .OrderByDescending(c => c.Date)
                .Select(c => new CaseInternalCommentViewModel
                {
                    Text = c.Text,
                    UserFullName = c.UserFullName(),
                    DateAndTime = c.DateAndTime()
                });

            // Count covers every internal comment, matching the projected list.
            vm.Count = @case.InternalComments.Count;

            return vm;
        }
    }
}
