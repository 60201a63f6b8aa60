using Hangfire.Common;
using Hangfire.States;
using Hangfire.Storage;
using MIVITIX.LIS.Logging.NLog;

namespace MIVITIX.LIS.Scheduling.Hangfire
{
    /// <summary>
    /// Reports each background job that fails to the program's log, with the job and its exception.
    /// </summary>
    public class HubNotificationFilter : JobFilterAttribute, IApplyStateFilter
    {
        public void OnStateApplied(ApplyStateContext context, IWriteOnlyTransaction transaction)
        {
            if (context.NewState is FailedState failed)
            {
                LISLogger.WriteErrorLog(failed.Exception, string.Format("Background job {0} ({1}) failed", context.BackgroundJob.Id, context.BackgroundJob.Job));
            }
        }

        public void OnStateUnapplied(ApplyStateContext context, IWriteOnlyTransaction transaction)
        {
        }
    }
}
