// Stand-in for the Rebus.SqlServer library: each "table" is kept by Rebus's own file-system store in
// a folder named after the server, the database and the table of the connection string, under the
// common application data folder, so sagas, subscriptions and timeouts persist as they would in the
// database.
using System;
using System.Data.SqlClient;
using System.IO;
using Rebus.Persistence.FileSystem;
using Rebus.Sagas;
using Rebus.Subscriptions;
using Rebus.Timeouts;

namespace Rebus.Config
{
    public static class SqlServerConfigurationExtensions
    {
        /// <summary>
        /// Sagas and their correlation index. The two trailing flags are taken as the callers pass
        /// them; the file store needs neither.
        /// </summary>
        public static void StoreInSqlServer(this StandardConfigurer<ISagaStorage> configurer, string connectionString,
            string dataTableName, string indexTableName, bool flag1, bool flag2)
        {
            // The file store keeps each saga with its index in one folder.
            configurer.UseFilesystem(TableDirectory(connectionString, dataTableName + "_" + indexTableName));
        }

        /// <summary>
        /// Subscriptions, in one table for all endpoints when centralized.
        /// </summary>
        public static void StoreInSqlServer(this StandardConfigurer<ISubscriptionStorage> configurer, string connectionString,
            string tableName, bool isCentralized, bool flag1, bool flag2)
        {
            configurer.UseJsonFile(Path.Combine(TableDirectory(connectionString, tableName), "subscriptions.json"));
        }

        /// <summary>
        /// Deferred messages, due when their time comes.
        /// </summary>
        public static void StoreInSqlServer(this StandardConfigurer<ITimeoutManager> configurer, string connectionString,
            string tableName, bool flag1, bool flag2)
        {
            configurer.UseFileSystem(TableDirectory(connectionString, tableName));
        }

        private static string TableDirectory(string connectionString, string tableName)
        {
            var builder = new SqlConnectionStringBuilder(connectionString);
            var directory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Rebus.SqlServer",
                Clean(builder.DataSource), Clean(builder.InitialCatalog), Clean(tableName));
            Directory.CreateDirectory(directory);
            return directory;
        }

        private static string Clean(string name)
        {
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }
    }
}
