// Stand-in for the Rebus.Msmq library: the MSMQ transport hands on to Rebus's own file-system
// transport, with every queue of this machine a folder under MsmqQueues.BaseDirectory, so messages
// travel between buses and processes of the machine as they do through local private queues.
using Rebus.Config;
using Rebus.Transport.FileSystem;

namespace Rebus.Transport.Msmq
{
    public static class MsmqTransportConfigurationExtensions
    {
        /// <summary>
        /// The bus receives from the queue of that name and sends to the queues its router names.
        /// </summary>
        public static void UseMsmq(this StandardConfigurer<ITransport> configurer, string inputQueueName)
        {
            configurer.UseFileSystem(MsmqQueues.BaseDirectory, inputQueueName);
        }

        /// <summary>
        /// The bus only sends; it has no input queue.
        /// </summary>
        public static void UseMsmqAsOneWayClient(this StandardConfigurer<ITransport> configurer)
        {
            configurer.UseFileSystemAsOneWayClient(MsmqQueues.BaseDirectory);
        }
    }
}
