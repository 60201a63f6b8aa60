/*
 * Sends a SetupRingcentralConfiguration command carrying client and account credentials to a
 * configuration queue, over MSMQ through a Rebus one-way client. Execute prepares the queue,
 * starts a bus that routes this command type there, sends once and blocks until the send
 * completes. Both the activator and the bus are disposed when the using block ends, including when
 * the send throws.
 */
using Rebus.Activation;
using Rebus.Routing.TypeBased;
using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Rebus;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Utils;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    public class RingcentralSetupConfigurationJob : Job
    {
        // constructor
        public RingcentralSetupConfigurationJob()
        {
        }


        // public methods
        public void Execute(
            string clientId, string clientSecret, string account, string password, bool productionEnvironment)
        {
            // configuration
            ConfigureMsmqQueues();

            // setup
            using (var activator = new BuiltinHandlerActivator())
            using (var bus = new MsmqBusFluentConfigurer(activator)
                .Routing(r =>r.TypeBased().Map<SetupRingcentralConfiguration>(Constants.Ringcentral.ConfigurationQueue))
                .Logging(l => l.NLog())
                .Serialization(s => s.UseNewtonsoftJson())
                .Transport(t => t.UseMsmqAsOneWayClient())
                .Start())
            {
                // All five arguments map one-to-one onto command properties with no checks, so
                // whatever values the caller passes, null included, go into the message.
                var command = new SetupRingcentralConfiguration
                {
                    Account = account,
                    ClientId = clientId,
                    ClientSecret = clientSecret,
                    Password = password,
                    ProductionEnvironment = productionEnvironment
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
                Constants.Ringcentral.ConfigurationQueue);

            // Queue setup runs before the bus starts, so the first send already has an existing
            // transactional queue to target.
            MsmqService.EnsureMessageQueueExists(processLabelQueueFullPath);
            MsmqService.EnsureMessageQueueIsTransactional(processLabelQueueFullPath);
        }
    }
}
