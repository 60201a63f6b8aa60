using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using Rebus.Activation;
using Rebus.Routing.TypeBased;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    /// <summary>
    /// Posts an ExecuteAdditionalCopiesCommand to additional_copies_input on each run, so the
    /// service sends the pending additional copies of reports.
    /// </summary>
    public class AdditionalCopiesJob : Job
    {
        private const string QueueName = "additional_copies_input";

        public AdditionalCopiesJob() : base()
        {
            // Id must equal the recurring job id for LastExecutionTime to find this job.
            this.Id = GetType().Name;
        }

        public void Execute()
        {
            // The queue must exist and be transactional before sending.
            EnsureQueueExists();
            // Wait surfaces send failures to Hangfire, which can then retry the run.
            using (var activator = new BuiltinHandlerActivator())
            using (var bus = new MsmqBusFluentConfigurer(activator)
                   .Routing(r => r.TypeBased().Map<ExecuteAdditionalCopiesCommand>(QueueName))
                   .Logging(logger => logger.NLog())
                   .Serialization(serializer => serializer.UseNewtonsoftJson())
                   .Transport(transport => transport.UseMsmqAsOneWayClient())
                   .Start())
            {
                bus.Send(new ExecuteAdditionalCopiesCommand()).Wait();
            }
        }

        private void EnsureQueueExists()
        {
            string queuePath = MsmqService.GetQueuePath(QueueName);
            MsmqService.EnsureMessageQueueExists(queuePath);
            MsmqService.EnsureMessageQueueIsTransactional(queuePath);
        }
    }
}
