/*
 * Builds type-based message routing for Rebus. Each method rejects a null destination address,
 * then hands the inherited Configure a delegate that applies the same mapping on the
 * TypeBasedRouter, and returns this so mappings can be chained. Generic and Type-taking overloads
 * either map one message type or, through MapAssemblyOf, map by the assembly that contains the
 * given type. MapFallback sets a separate destination.
 */
using System;
using Rebus.Routing.TypeBased;

namespace MIVITIX.LIS.Msmq.Rebus.Fluent
{
    public class TypeBasedRoutingFluentConfigurer : FluentConfigurer<TypeBasedRouter>
    {
        /// <summary>
        /// Internal, so only code in this assembly can create an instance.
        /// </summary>
        internal TypeBasedRoutingFluentConfigurer()
        {
        }

        public TypeBasedRoutingFluentConfigurer Map<TMessage>(string destinationAddress)
        {
            if (destinationAddress == null)
            {
                throw new ArgumentNullException(nameof(destinationAddress));
            }

            Configure(configurer => configurer.Map<TMessage>(destinationAddress));

            return this;
        }

        public TypeBasedRoutingFluentConfigurer Map(Type messageType, string destinationAddress)
        {
            if (destinationAddress == null)
            {
                throw new ArgumentNullException(nameof(destinationAddress));
            }

            // messageType is not checked here and is passed to the router as given.
            Configure(configurer => configurer.Map(messageType, destinationAddress));

            return this;
        }

        public TypeBasedRoutingFluentConfigurer MapAssemblyOf<TMessage>(string destinationAddress)
        {
            if (destinationAddress == null)
            {
                throw new ArgumentNullException(nameof(destinationAddress));
            }

            Configure(configurer => configurer.MapAssemblyOf<TMessage>(destinationAddress));

            return this;
        }

        public TypeBasedRoutingFluentConfigurer MapAssemblyOf(Type messageType, string destinationAddress)
        {
            if (destinationAddress == null)
            {
                throw new ArgumentNullException(nameof(destinationAddress));
            }

            // As in Map(Type, string), messageType is forwarded unchecked; only destinationAddress
            // is guarded.
            Configure(configurer => configurer.MapAssemblyOf(messageType, destinationAddress));

            return this;
        }

        public TypeBasedRoutingFluentConfigurer MapFallback(string destinationAddress)
        {
            if (destinationAddress == null)
            {
                throw new ArgumentNullException(nameof(destinationAddress));
            }

            Configure(configurer => configurer.MapFallback(destinationAddress));

            return this;
        }
    }
}
