/*
 * Case data for the case notification email, including its internal comments.
 */
using System.Collections.Generic;

namespace MIVITIX.LIS.Messaging.Email.Render.ViewModel
{
    public class CaseViewModel
    {
        public string Code { get; set; }

        public string Priority { get; set; }

        public string Status { get; set; }

        public string CreatedBy { get; set; }

        public string Assignee { get; set; }

        public string Subject { get; set; }

        public string Description { get; set; }

        public IEnumerable<CaseInternalCommentViewModel> InternalComments { get; set; }

        /// <summary>
        /// BuildCaseNotificationBody ignores this and counts InternalComments itself.
        /// </summary>
        public int Count { get; set; }
    }
}
