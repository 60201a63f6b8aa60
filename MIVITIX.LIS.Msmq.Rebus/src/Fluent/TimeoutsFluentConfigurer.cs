/*
 * Points Rebus timeout storage at a SQL Server table by passing a delegate to the inherited
 * Configure after rejecting null arguments. It returns the instance so calls can be chained.
 */
using Rebus.Config;
using Rebus.Timeouts;
using System;

namespace MIVITIX.LIS.Msmq.Rebus.Fluent
{
    public class TimeoutsFluentConfigurer : FluentConfigurer<StandardConfigurer<ITimeoutManager>>
    {
        public TimeoutsFluentConfigurer()
        {
        }

        public TimeoutsFluentConfigurer StoreInSqlServer(string connectionString, string tableName = "Timeouts")
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException(nameof(connectionString));
            }

            if (tableName == null)
            {
                throw new ArgumentNullException(nameof(tableName));
            }

            // The trailing true and false flags are fixed, and callers cannot set them.
            Configure(configurer => configurer.StoreInSqlServer(connectionString, tableName, true, false));

            return this;
        }
    }
}
