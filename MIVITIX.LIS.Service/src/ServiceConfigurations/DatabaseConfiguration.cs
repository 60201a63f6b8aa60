/*
 * Holds database settings: table names plus an array of named connections. Two getters pick a
 * connection string by a fixed name: "LIS" for the context and "Rebus" for the other.
 */
using System.Linq;

namespace MIVITIX.LIS.Service.ServiceConfigurations
{
    public class DatabaseConfiguration
    {
        private const string ContextConnectionStringName = "LIS";
        private const string RebusConnectionStringName = "Rebus";
        public string TimeoutTable { get; set; }
        public string SubscriptionTable { get; set; }
        public string SagasTable { get; set; }
        public string CorrelationsTable { get; set; }
        public DatabaseConnection[] Connections { get; set; }

        public string GetContextConnectionString()
        {
            // Names are compared case-sensitively, and the first match wins when names repeat. If
            // no connection has this name, null is returned. If Connections itself is null,
            // FirstOrDefault throws.
            var contextConnection = Connections.FirstOrDefault(m => m.Name == ContextConnectionStringName);
            return contextConnection?.ConnectionString;
        }

        public string GetRebusConnectionString()
        {
            var rebusConnection = Connections.FirstOrDefault(m => m.Name == RebusConnectionStringName);
            return rebusConnection?.ConnectionString;
        }
    }

    public class DatabaseConnection
    {
        public string Name { get; set; }
        public string ConnectionString { get; set; }
    }
}
