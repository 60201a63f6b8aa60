/*
 * Sends one ExecuteAutovalidationCommand, carrying the requested autovalidation type and the
 * current UTC time, to the autovalidation_input MSMQ queue. Execute first makes sure the queue
 * exists and is transactional. It then starts a send-only Rebus bus that routes this command type
 * to the queue, sends the command, waits for the send, and disposes the bus.
 */
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Messaging.Enums;
using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using Rebus.Activation;
using Rebus.Routing.TypeBased;
using System;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    public class AutovalidationJob : Job
    {
        private const string QueueName = "autovalidation_input";

        /// <summary>
        /// Id is not assigned here, so it keeps the base class default of null.
        /// </summary>
        public AutovalidationJob() : base()
        {
        }
        public void Execute(AutovalidationType autovalidationType)
        {
            EnsureQueueExists();

            using (var activator = new BuiltinHandlerActivator())
            using (var bus = new MsmqBusFluentConfigurer(activator)
                   .Routing(r => r.TypeBased().Map<ExecuteAutovalidationCommand>(QueueName))
                   .Logging(logger => logger.NLog())
                   .Serialization(serializer => serializer.UseNewtonsoftJson())
                   .Transport(transport => transport.UseMsmqAsOneWayClient())
                   .Start())
            {
                // Wait blocks until the send completes, so the bus is not disposed mid-send; a
                // failed send is thrown here as an AggregateException.
                bus.Send(new ExecuteAutovalidationCommand() { Type = autovalidationType, DateTime = DateTime.UtcNow }).Wait();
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
