using System;
using System.Threading.Tasks;
using Rebus.Config;
using Rebus.Logging;
using Rebus.Messages;
using Rebus.Routing;
using Rebus.Routing.Exceptions;
using Rebus.Routing.TransportMessages;

namespace MIVITIX.LIS.Msmq.Rebus.Fluent
{
    /// <summary>
    /// Collects routing settings as deferred actions against the router configurer; nothing reaches
    /// the bus until the queued actions are applied.
    /// </summary>
    public class RoutingFluentConfigurer : FluentConfigurer<StandardConfigurer<IRouter>>
    {
        public RoutingFluentConfigurer()
        {
        }

        /// <summary>
        /// Returns void, unlike the other builders here, so this call cannot be chained.
        /// </summary>
        public void AddTransportMessageForwarder(Func<TransportMessage, Task<ForwardAction>> routingFunction)
        {
            // Checked here so a missing function fails at the call site instead of later when the
            // queued action runs.
            if (routingFunction == null)
            {
                throw new ArgumentNullException(nameof(routingFunction));
            }

            Configure(configurer => configurer.AddTransportMessageForwarder(routingFunction));
        }

        /// <summary>
        /// Same as the overload above, but with the given error behavior passed through with the
        /// forwarder.
        /// </summary>
        public void AddTransportMessageForwarder(Func<TransportMessage, Task<ForwardAction>> routingFunction, ErrorBehavior errorBehavior)
        {
            if (routingFunction == null)
            {
                throw new ArgumentNullException(nameof(routingFunction));
            }

            Configure(configurer => configurer.AddTransportMessageForwarder(routingFunction, errorBehavior));
        }

        //
        // Summary:
        //     Configures forwarding to the specified destination queue to happen on exception of the specified type, logging
        //     each forwarding with the specified log level. Optionally accepts a predicate
        //     specifying whether the exception should be forwarded. If none is specified,
        //     all exceptions of the specified type (or subclasses) will be forwarded when
        //     thrown.
        public RoutingFluentConfigurer ForwardOnException<TException>(string destinationQueue, LogLevel logLevel, Func<TException, bool> shouldForward = null) where TException : Exception
        {
            // Only the queue name is required; a null predicate means every exception of the type
            // is forwarded.
            if (destinationQueue == null)
            {
                throw new ArgumentNullException(nameof(destinationQueue));
            }

            Configure(configurer => configurer.ForwardOnException(destinationQueue, logLevel, shouldForward));
            return this;
        }
    }
}
