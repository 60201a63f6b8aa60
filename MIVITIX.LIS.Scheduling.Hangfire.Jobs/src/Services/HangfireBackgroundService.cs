using System.Collections.Generic;
using System.Linq;
using Hangfire;
using Hangfire.States;
using MIVITIX.LIS.Scheduling;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Filters;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions;

namespace LIS.Services.Hangfires
{
    /// <summary>
    /// The program's job server and the order and requisition jobs it queues: each job is keyed by its entity
    /// ("OrderCreationJob_12"), so an entity has at most one unfinished job of a kind, which can be found and run again.
    /// </summary>
    public static class HangfireBackgroundService
    {
        /// <summary>
        /// The in-process job server StartupChecker starts.
        /// </summary>
        public static BackgroundJobServer Server { get; set; }

        /// <summary>
        /// The host whose queues this process's server runs.
        /// </summary>
        public static HostType HostType { get; set; }

        /// <summary>
        /// Queues the order's creation job and, after it, its billing job; false when the order already has an
        /// unfinished creation job.
        /// </summary>
        public static bool EnqueueOrderJob(OrderCreationParameter creation, OrderBillingParameter billing)
        {
            Key(creation, OrderCreationJob.IdentifierFormat);
            var job = new OrderCreationJob();
            var jobId = new HangfireScheduleClient(creation.HangfireConnectionString).Enqueue(() => job.Execute(creation));
            if (jobId == null)
            {
                return false;
            }
            billing.ParentIdentifier = creation.Identifier;
            EnqueueOrderBillingJob(billing);
            return true;
        }

        /// <summary>
        /// Queues the order's billing job, after the order's unfinished creation job if it has one; false when the order
        /// already has an unfinished billing job.
        /// </summary>
        public static bool EnqueueOrderBillingJob(OrderBillingParameter billing)
        {
            Key(billing, OrderBillingJob.IdentifierFormat);
            var job = new OrderBillingJob();
            var parent = billing.ParentIdentifier ?? string.Format(OrderCreationJob.IdentifierFormat, billing.Id);
            return new HangfireScheduleClient(billing.HangfireConnectionString).Enqueue(parent, () => job.Execute(billing)) != null;
        }

        public static bool EnqueueRequisitionJob(RequisitionCreationParameter creation)
        {
            Key(creation, RequisitionCreationJob.IdentifierFormat);
            var job = new RequisitionCreationJob();
            return new HangfireScheduleClient(creation.HangfireConnectionString).Enqueue(() => job.Execute(creation)) != null;
        }

        public static bool ExistOrderJob(int orderId)
        {
            return JobsOf(orderId, OrderCreationJob.IdentifierFormat, OrderBillingJob.IdentifierFormat).Any();
        }

        public static bool ExistRequisitionJob(int requisitionId)
        {
            return JobsOf(requisitionId, RequisitionCreationJob.IdentifierFormat).Any();
        }

        /// <summary>
        /// Runs the orders' failed jobs, and those waiting to be retried, again now.
        /// </summary>
        public static void ProcessOrders(IEnumerable<int> orderIds)
        {
            Requeue(orderIds.SelectMany(id => JobsOf(id, OrderCreationJob.IdentifierFormat, OrderBillingJob.IdentifierFormat)));
        }

        public static void ProcessRequisitions(IEnumerable<int> requisitionIds)
        {
            Requeue(requisitionIds.SelectMany(id => JobsOf(id, RequisitionCreationJob.IdentifierFormat)));
        }

        public static void RestartOrderJobs(IEnumerable<int> orderIds) => ProcessOrders(orderIds);

        public static void RestartRequisitionJobs(IEnumerable<int> requisitionIds) => ProcessRequisitions(requisitionIds);

        private static void Key(IEntityJobParameter parameter, string identifierFormat)
        {
            parameter.HostType = HostType;
            parameter.Identifier = string.Format(identifierFormat, parameter.Id);
        }

        private static List<string> JobsOf(int id, params string[] identifierFormats)
        {
            using (var connection = JobStorage.Current.GetConnection())
            {
                return identifierFormats
                    .SelectMany(format => connection.GetAllItemsFromSet(BackgroundJobKeyFilterAttribute.KeySet(string.Format(format, id))))
                    .ToList();
            }
        }

        /// <summary>
        /// Jobs queued or running are left alone, and so are those awaiting the job they follow.
        /// </summary>
        private static void Requeue(IEnumerable<string> jobIds)
        {
            var client = new BackgroundJobClient(JobStorage.Current);
            using (var connection = JobStorage.Current.GetConnection())
            {
                foreach (var jobId in jobIds.ToList())
                {
                    var state = connection.GetStateData(jobId)?.Name;
                    if (state == FailedState.StateName || state == ScheduledState.StateName)
                    {
                        client.Requeue(jobId);
                    }
                }
            }
        }
    }
}
