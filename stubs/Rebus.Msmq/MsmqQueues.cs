// Stand-in for the Rebus.Msmq library: where the machine's queues are kept. Like MSMQ's own store it
// is one place for the whole machine (the common application data folder), so a sender and a
// receiver in different processes meet at the same queue.
using System;
using System.IO;

namespace Rebus.Transport.Msmq
{
    public static class MsmqQueues
    {
        /// <summary>
        /// The folder that holds one folder per queue.
        /// </summary>
        public static string BaseDirectory { get; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MSMQ", "private$");

        /// <summary>
        /// The folder of the queue with that name.
        /// </summary>
        public static string GetQueueDirectory(string queueName)
        {
            return Path.Combine(BaseDirectory, queueName);
        }
    }
}
