/*
 * Validates the SQL Server subscription storage arguments and hands Rebus's subscription
 * configurer a delegate through the inherited Configure. It returns the instance for chaining.
 */
using Rebus.Config;
using Rebus.Subscriptions;
using System;

namespace MIVITIX.LIS.Msmq.Rebus.Fluent
{
    public class SubscriptionsConfigurer : FluentConfigurer<StandardConfigurer<ISubscriptionStorage>>
    {
        public SubscriptionsConfigurer()
        {
        }

        public SubscriptionsConfigurer StoreInSqlServer(string connectionString, string tableName = "Subscriptions", bool isCentralized = true)
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException(nameof(connectionString));
            }

            if (tableName == null)
            {
                throw new ArgumentNullException(nameof(tableName));
            }

            // isCentralized defaults to true here; the trailing true and false are fixed and not
            // exposed to callers.
            Configure(configurer => configurer.StoreInSqlServer(connectionString, tableName, isCentralized, true, false));

            return this;
        }
    }
}
