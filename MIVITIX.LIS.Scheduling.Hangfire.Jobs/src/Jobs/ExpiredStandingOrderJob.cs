using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using Rebus.Activation;
using Rebus.Routing.TypeBased;
using System;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    /// <summary>
    /// Posts a DetectExpiredStandingOrderCommand, stamped with the UTC time of the run, to
    /// expired_standing_order_input on each run, so the service handles the standing orders past
    /// their end.
    /// </summary>
    public class ExpiredStandingOrderJob : Job
    {
        private const string QueueName = "expired_standing_order_input";

        public ExpiredStandingOrderJob() : base()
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
                   .Routing(r => r.TypeBased().Map<DetectExpiredStandingOrderCommand>(QueueName))
                   .Logging(logger => logger.NLog())
                   .Serialization(serializer => serializer.UseNewtonsoftJson())
                   .Transport(transport => transport.UseMsmqAsOneWayClient())
                   .Start())
            {
                bus.Send(new DetectExpiredStandingOrderCommand(DateTime.UtcNow)).Wait();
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
