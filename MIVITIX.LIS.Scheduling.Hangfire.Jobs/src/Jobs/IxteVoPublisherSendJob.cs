/*
 * Sends a single StartNewTransmission command for one order over MSMQ through a Rebus one-way
 * client. Execute first makes sure the target queue exists and is transactional. It then builds a
 * bus that routes this command type to that queue, sends the command and waits for the send to
 * finish before the activator is disposed.
 */
using System;
using Rebus.Activation;
using Rebus.Routing.TypeBased;
using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Rebus;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Utils;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    public class IxteVoPublisherSendJob : Job
    {
        // constructor
        public IxteVoPublisherSendJob()
        {
            // definition
            Id = GetType().Name;
        }


        // public methods
        public void Execute(int orderId, string orderCode)
        {
            // configuration            
            ConfigureMsmqQueues();

            // setup
            using (var activator = new BuiltinHandlerActivator())
            {
                // One-way client mode means this bus only sends and has no input queue, so nothing
                // is received or handled here.
                var bus = new MsmqBusFluentConfigurer(activator)
                    .Routing(r =>r.TypeBased().Map<StartNewTransmission>(Constants.IxteVoPublisher.Queue))
                    .Logging(l => l.NLog())
                    .Serialization(s => s.UseNewtonsoftJson())
                    .Transport(t => t.UseMsmqAsOneWayClient())
                    .Start();

                // EventDateTime is stamped with the current UTC time when the job runs rather than
                // taken from a parameter, and orderCode travels as GroupId.
                var command = new StartNewTransmission
                {
                    OrderId = orderId,
                    GroupId = orderCode,
                    EventDateTime = DateTime.UtcNow
                };
                
                // send message
                bus.Send(command).Wait();
            }
        }


        // private methods
        private void ConfigureMsmqQueues()
        {
            // process queue
            var processLabelQueueFullPath = MsmqService.GetQueuePath(
                Constants.IxteVoPublisher.Queue);

            // The queue has to exist before the bus sends to it, so this runs ahead of bus
            // creation; the next call then makes the queue transactional.
            MsmqService.EnsureMessageQueueExists(processLabelQueueFullPath);
            MsmqService.EnsureMessageQueueIsTransactional(processLabelQueueFullPath);
        }
    }
}
