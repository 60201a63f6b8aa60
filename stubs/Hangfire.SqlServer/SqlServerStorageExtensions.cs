// Stand-in for Hangfire.SqlServer: UseSqlServerStorage makes the storage of the connection string Hangfire's current one.
using Hangfire.SqlServer;

namespace Hangfire
{
    public static class SqlServerStorageExtensions
    {
        public static IGlobalConfiguration<SqlServerStorage> UseSqlServerStorage(this IGlobalConfiguration configuration, string nameOrConnectionString, SqlServerStorageOptions options)
        {
            return configuration.UseStorage(new SqlServerStorage(nameOrConnectionString, options));
        }
    }
}
