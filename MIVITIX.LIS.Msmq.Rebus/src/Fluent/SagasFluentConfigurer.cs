/*
 * Validates the SQL Server saga storage settings and passes them to Rebus's saga storage
 * configurer as a delegate given to the inherited Configure. It returns the same instance so calls
 * can be chained.
 */
using Rebus.Config;
using Rebus.Sagas;
using System;

namespace MIVITIX.LIS.Msmq.Rebus.Fluent
{
    public class SagasFluentConfigurer : FluentConfigurer<StandardConfigurer<ISagaStorage>>
    {
        public SagasFluentConfigurer()
        {
        }

        public SagasFluentConfigurer StoreInSqlServer(string connectionString, string sagasTableName = "Sagas", string correlationsTableName = "Correlations")
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException(nameof(connectionString));
            }

            if (sagasTableName == null)
            {
                throw new ArgumentNullException(nameof(sagasTableName));
            }

            if (correlationsTableName == null)
            {
                throw new ArgumentNullException(nameof(correlationsTableName));
            }

            // Two fixed flags, true then false, follow the table names, and callers cannot change
            // them.
            Configure(configurer => configurer.StoreInSqlServer(connectionString, sagasTableName, correlationsTableName, true, false));

            return this;
        }
    }
}
