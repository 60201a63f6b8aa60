using Rebus.Config;
using System;
using Rebus.Transport.Msmq;
using Rebus.Transport;

namespace MIVITIX.LIS.Msmq.Rebus.Fluent
{
    /// <summary>
    /// Provides methods for configuring the transport of the bus. Each method returns this configurer, which
    /// makes it possible to continue configuring the transport.
    /// </summary>
    public class TransportFluentConfigurer : FluentConfigurer<StandardConfigurer<ITransport>>
    {
        /// <summary>
        /// Constructs the transport configurer
        /// </summary>
        public TransportFluentConfigurer()
        {

        }


        /// <summary>
        /// Configures the bus to use MSMQ with the given input queue.
        /// 
        /// <para>To configure a bus that only sends messages, use <see cref="UseMsmqAsOneWayClient"/>.</para>
        /// </summary>
        public TransportFluentConfigurer UseMsmq(string inputQueueName)
        {
            // A null name is rejected here, before any configuration step is recorded, so the
            // failure surfaces at the call site.
            if (inputQueueName == null) throw new ArgumentNullException("inputQueueName");

            // The lambda is handed to the base configurer rather than run now; the MSMQ transport
            // is set up only when the base applies its recorded steps.
            Configure(c => c.UseMsmq(inputQueueName));
            return this;
        }

        /// <summary>
        /// Configures MSMQ in one-way client mode, i.e. the bus sends messages without having an input queue of its own.
        /// </summary>
        public TransportFluentConfigurer UseMsmqAsOneWayClient()
        {
            // Choosing this instead of UseMsmq gives a bus with no input queue, so it can send but
            // never receive.
            Configure(c => c.UseMsmqAsOneWayClient());
            return this;
        }
    }
}
