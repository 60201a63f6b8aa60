/*
 * Asks for one transmission to be resent by sending an ExecuteResendTransmissionCommand to the
 * instant_transmission_input MSMQ queue. Execute logs the request and prepares the queue. It then
 * starts a one-way Rebus bus that maps only this command type to the queue and sends the command
 * synchronously. It logs before and after the send, and on failure logs the error and rethrows it
 * to the caller.
 */
using Hangfire;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Messaging;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using Rebus.Activation;
using Rebus.Routing.TypeBased;
using RbsLogging = MIVITIX.LIS.Msmq.Rebus.Fluent.LoggingFluentConfigurer;
using RbsSerialization = MIVITIX.LIS.Msmq.Rebus.Fluent.SerializationFluentConfigurer;
using RbsTransport = MIVITIX.LIS.Msmq.Rebus.Fluent.TransportFluentConfigurer;
using System;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    public class InstantTransmissionJob : Job
    {
        private const string QueueName = "instant_transmission_input";

        public InstantTransmissionJob()
        {
            // The class name is the Id, and Job.LastExecutionTime matches it against recurring job
            // ids.
            this.Id = GetType().Name;
        }

        public void Execute(int transmissionId)
        {
            LISLogger.WriteInfoLog($"Executing {GetType().Name} with param(transmissionId:{transmissionId}");
            EnsureQueueExists();
            // The try/catch is the body of the using, so an exception is logged before the bus and
            // activator are disposed; failures in queue setup or bus start happen outside the try
            // and are not logged here.
            using (var activator = new BuiltinHandlerActivator())
            using (IMsmqBus bus = new MsmqBusFluentConfigurer(activator)
                .Routing(r => r.TypeBased().Map<ExecuteResendTransmissionCommand>(QueueName))
                .Logging(logger => logger.NLog())
                .Serialization(serializer => serializer.UseNewtonsoftJson())
                .Transport(transport => transport.UseMsmqAsOneWayClient())
                .Start())
            try
            {
                var command = new ExecuteResendTransmissionCommand(transmissionId);
                LISLogger.WriteInfoLog($"Sending ExecuteResendTransmissionCommand with param(transmissionId:{transmissionId})");
                bus.Send(command).Wait();
                LISLogger.WriteInfoLog($"Sent ExecuteResendTransmissionCommand with param(transmissionId:{transmissionId})");
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, $"Error executing {GetType().Name} with param(transmissionId:{transmissionId}");
                // A bare throw rethrows the exception with its original stack trace, so the caller
                // still sees the job fail.
                throw;
            }
        }

        private void EnsureQueueExists()
        {
            // This runs before the bus starts, so the one-way client has an existing transactional
            // queue to send to.
            string queuePath = MsmqService.GetQueuePath(QueueName);
            MsmqService.EnsureMessageQueueExists(queuePath);
            MsmqService.EnsureMessageQueueIsTransactional(queuePath);
        }
    }
}
