using System.Linq;
using Hangfire.Common;
using Hangfire.States;
using LIS.Services.Hangfires;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions;

namespace MIVITIX.LIS.Scheduling.Hangfire
{
    /// <summary>
    /// Puts each enqueued job on its host's queue, "{queue}-{host}": requisition jobs on the requisitions queue, every
    /// other job on the orders queue; the host is the one its IEntityJobParameter names, else this process's.
    /// </summary>
    public class QueueRoutingFilter : JobFilterAttribute, IElectStateFilter
    {
        public void OnStateElection(ElectStateContext context)
        {
            if (context.CandidateState is EnqueuedState enqueued)
            {
                enqueued.Queue = QueueOf(context.BackgroundJob.Job);
            }
        }

        internal static string QueueOf(Job job)
        {
            var parameter = job.Args.OfType<IEntityJobParameter>().FirstOrDefault();
            var queue = parameter is RequisitionCreationParameter ? QueueName.Requisitions : QueueName.Orders;
            var host = parameter?.HostType ?? HangfireBackgroundService.HostType;
            return string.Format("{0}-{1}", queue, host).ToLowerInvariant();
        }
    }
}
