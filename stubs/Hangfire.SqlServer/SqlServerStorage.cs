// Stand-in for Hangfire.SqlServer: the SQL Server job storage that StartupChecker configures and HangfireScheduleClient
// schedules into, handing on to Hangfire.InMemory. One storage is kept per connection string in the process, so the
// scheduling client and the job server share it; jobs are not kept across restarts.
using System.Collections.Concurrent;
using Hangfire.InMemory;
using Hangfire.Storage;

namespace Hangfire.SqlServer
{
    public class SqlServerStorage : JobStorage
    {
        private static readonly ConcurrentDictionary<string, InMemoryStorage> Storages = new ConcurrentDictionary<string, InMemoryStorage>();

        private readonly InMemoryStorage _storage;

        public SqlServerStorage(string nameOrConnectionString)
            : this(nameOrConnectionString, new SqlServerStorageOptions())
        {
        }

        public SqlServerStorage(string nameOrConnectionString, SqlServerStorageOptions options)
        {
            _storage = Storages.GetOrAdd(nameOrConnectionString, _ => new InMemoryStorage());
        }

        public override bool LinearizableReads => _storage.LinearizableReads;

        public override bool HasFeature(string featureId) => _storage.HasFeature(featureId);

        public override IMonitoringApi GetMonitoringApi() => _storage.GetMonitoringApi();

        public override IStorageConnection GetConnection() => _storage.GetConnection();

        public override string ToString() => _storage.ToString();
    }
}
