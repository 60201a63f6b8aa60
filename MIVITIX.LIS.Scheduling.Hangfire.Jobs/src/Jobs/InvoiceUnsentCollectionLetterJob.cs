/*
 * Triggers detection of invoices whose collection letter was not sent. It sends a
 * DetectUnsentCollectionLetterInvoiceCommand with the current UTC time to the
 * invoice_unsent_collection_letter_input MSMQ queue. The queue is created and made transactional
 * if needed. A one-way Rebus bus mapped to that queue then sends the command synchronously.
 */
using Hangfire;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using Rebus.Activation;
using Rebus.Routing.TypeBased;
using System;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    public class InvoiceUnsentCollectionLetterJob : Job
    {
        private const string QueueName = "invoice_unsent_collection_letter_input";

        public InvoiceUnsentCollectionLetterJob()
        {
            // The Id is set to the class name so it matches the recurring job id that
            // LastExecutionTime looks up.
            this.Id = GetType().Name;
        }

        public void Execute()
        {
            EnsureQueueExists();
            using (var bus = new MsmqBusFluentConfigurer(new BuiltinHandlerActivator())
                   .Routing(r => r.TypeBased().Map<DetectUnsentCollectionLetterInvoiceCommand>(QueueName))
                   .Logging(logger => logger.NLog())
                   .Serialization(serializer => serializer.UseNewtonsoftJson())
                   .Transport(transport => transport.UseMsmqAsOneWayClient())
                   .Start())
            {
                // Wait makes Execute return only after the send finishes, so a send error makes
                // the job fail.
                bus.Send(new DetectUnsentCollectionLetterInvoiceCommand() { ReferenceDatetime = DateTime.UtcNow })
                   .Wait();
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
