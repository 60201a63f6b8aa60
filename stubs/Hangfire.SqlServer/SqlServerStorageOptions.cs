// Stand-in for Hangfire.SqlServer: the storage options that StartupChecker sets. The in-memory storage has no schema
// to prepare.
namespace Hangfire.SqlServer
{
    public class SqlServerStorageOptions
    {
        public bool PrepareSchemaIfNecessary { get; set; }
    }
}
