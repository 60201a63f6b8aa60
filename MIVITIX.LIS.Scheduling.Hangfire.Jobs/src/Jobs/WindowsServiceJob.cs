/*
 * Sends a WindowsServiceCommand, naming a service and an action, over MSMQ through a Rebus one-way
 * client. Execute ensures the queue exists and is transactional, then starts a bus that routes
 * this command type to that queue. It sends a single command and waits for the send. The activator
 * and the bus are disposed afterwards, including when the send fails.
 */
using Rebus.Activation;
using Rebus.Routing.TypeBased;
using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Rebus;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using MIVITIX.LIS.Messaging.Enums;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Utils;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    // classes
    public class WindowsServiceJob : Job
    {
        // constructor
        public WindowsServiceJob()
        {
            // definition
            Id = GetType().Name;
        }


        // public methods
        public void Execute(string serviceName, WindowsServiceAction action)
        {
            // configuration
            ConfigureMsmqQueues();

            // setup
            using (var activator = new BuiltinHandlerActivator())
            using (var bus = new MsmqBusFluentConfigurer(activator)
                .Routing(r =>r.TypeBased().Map<WindowsServiceCommand>(Constants.WindowsService.Queue))
                .Logging(l => l.NLog())
                .Serialization(s => s.UseNewtonsoftJson())
                .Transport(t => t.UseMsmqAsOneWayClient())
                .Start())
            {

            // The service name and action are passed through unchanged. Because the bus is
            // one-way, this job only learns whether the message was sent, not whether the action
            // was carried out.
            var command = new WindowsServiceCommand {ServiceName = serviceName, Action = action};
            
            // send message
            bus.Send(command).Wait();
            }
        }


        // private methods
        private void ConfigureMsmqQueues()
        {
            // process queue
            var processLabelQueueFullPath = MsmqService.GetQueuePath(
                Constants.WindowsService.Queue);

            // Both queue calls must finish before the bus is created, since the send targets this
            // path.
            MsmqService.EnsureMessageQueueExists(processLabelQueueFullPath);
            MsmqService.EnsureMessageQueueIsTransactional(processLabelQueueFullPath);
        }
    }
}
