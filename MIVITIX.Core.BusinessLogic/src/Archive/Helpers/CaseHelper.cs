/*
 * Extension methods on Case for case notifications; the async variant hands the synchronous one to
 * the thread pool and returns at once.
 */
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.")]
    public static class CaseHelper
    {
        public static void SendCaseNotificationAsync(this Case newCase, CaseNotificationType action, string user, IUnitOfWork context)
        {
            // The task is neither awaited nor kept, so the caller never sees its completion or its
            // exceptions.
            Task.Run(() => SendCaseNotification(newCase, action, user, context));
        }

        public static void SendCaseNotification(this Case newCase, CaseNotificationType action, string user, IUnitOfWork context)
        {
        }
    }
}
