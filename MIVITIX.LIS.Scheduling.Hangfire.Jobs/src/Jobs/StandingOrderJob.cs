/*
 * On each scheduled run, sends one ExecuteStandingOrderCommand to the "standing-order" MSMQ queue.
 * The command is stamped with the current UTC time and the given recurrence type. The queue is
 * made to exist and to be transactional first. Then a one-way Rebus client, with that command type
 * mapped to the queue, is started, and the send is waited on.
 */
using Hangfire;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Messaging.Enums;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;
using MIVITIX.LIS.Logging.NLog;
using System;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using MIVITIX.LIS.Msmq;
using Rebus.Activation;
using Rebus.Routing.TypeBased;
using Rebus.Serialization.Json;
using System;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    public class StandingOrderJob : Job
    {
        public StandingOrderJob() { }

        public void Execute(RecurrenceType recurrence)
        {
            // This must run before the bus starts so that the queue it sends to exists and is
            // transactional.
            SetupMsmqQueue();
            using (var activator = new BuiltinHandlerActivator())
            {
            var Bus = new MsmqBusFluentConfigurer(activator)
                                   .Routing(r => r.TypeBased()
                                                         .Map<ExecuteStandingOrderCommand>("standing-order")
                                   )
                                   .Logging(l => l.NLog())
                                   .Serialization(s => s.UseNewtonsoftJson())
                                   .Transport(t => t.UseMsmqAsOneWayClient()).Start();

            // FireDatetime records the moment of sending in UTC, not the time at which the
            // schedule was planned to fire.
            var command = new ExecuteStandingOrderCommand()
            {
               FireDatetime = DateTime.UtcNow,
               Type = recurrence
            };
            // Wait blocks this job until the send completes; failures come back as an
            // AggregateException.
            Bus.Send(command).Wait();
            }
        }


        /// <summary>
        ///     Check the existence of queue and transaction of MSMQ for standing-order
        /// </summary>
        /// throws System.Exception
        private void SetupMsmqQueue()
        {
            // This name has to match the queue mapped for ExecuteStandingOrderCommand in Execute.
            string queuePath = MsmqService.GetQueuePath("standing-order");
            MsmqService.EnsureMessageQueueExists(queuePath);
            MsmqService.EnsureMessageQueueIsTransactional(queuePath);
        }
    }
}
