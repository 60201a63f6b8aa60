// Stand-in for SQL Server: EF6's default connection factory (named in the entityFramework configuration section).
// It opens the SQLite file named by "Data Source" in the profile's connection string, creating it from the shipped
// schema (schema.sql, views.sql, computed.sql) when the file does not exist, with foreign keys enforced and the store functions bound.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Globalization;
using System.IO;

namespace SqlServer
{
    public class SqliteConnectionFactory : IDbConnectionFactory
    {
        private static readonly object CreateLock = new object();

        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            var file = (string)new DbConnectionStringBuilder { ConnectionString = nameOrConnectionString }["Data Source"];

            lock (CreateLock)
            {
                if (!File.Exists(file))
                {
                    CreateDatabase(file);
                }
            }

            var connection = new SQLiteConnection(SqliteConnectionString(file));
            connection.Flags |= SQLiteConnectionFlags.UseConnectionReadValueCallbacks;
            connection.StateChange += (sender, e) =>
            {
                if (e.CurrentState == ConnectionState.Open)
                {
                    StoreFunctions.Bind(connection);
                    connection.SetTypeCallbacks("time", TimeColumns);
                }
            };
            return connection;
        }

        // SQLite has no time type: a TimeSpan is stored as its text and read back as a TimeSpan, which EF expects.
        private static readonly SQLiteTypeCallbacks TimeColumns = SQLiteTypeCallbacks.Create(null, ReadTime, null, null);

        private static void ReadTime(SQLiteConvert convert, SQLiteDataReader reader, SQLiteConnectionFlags flags, SQLiteReadEventArgs e,
            string typeName, int index, object userData, out bool complete)
        {
            complete = ((SQLiteReadValueEventArgs)e).MethodName == "GetValue" && !reader.IsDBNull(index);
            if (complete)
            {
                ((SQLiteReadValueEventArgs)e).Value.Value = TimeSpan.Parse(reader.GetString(index), CultureInfo.InvariantCulture);
            }
        }

        // WAL and a busy timeout let the audit writer's own connection work beside the program's.
        private static string SqliteConnectionString(string file)
        {
            return new SQLiteConnectionStringBuilder
            {
                DataSource = file,
                ForeignKeys = true,
                JournalMode = SQLiteJournalModeEnum.Wal,
                BusyTimeout = 30000
            }.ConnectionString;
        }

        private static void CreateDatabase(string file)
        {
            // The tables, then the views and the computed columns' triggers over them.
            var schema = "";
            foreach (var part in new[] { "schema", "views", "computed" })
            {
                using (var reader = new StreamReader(typeof(SqliteConnectionFactory).Assembly.GetManifestResourceStream("SqlServer." + part + ".sql")))
                {
                    schema += reader.ReadToEnd();
                }
            }

            var temporary = file + ".new";
            File.Delete(temporary);
            using (var connection = new SQLiteConnection(SqliteConnectionString(temporary)))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                using (var command = new SQLiteCommand(schema, connection, transaction))
                {
                    command.ExecuteNonQuery();
                    transaction.Commit();
                }
            }
            File.Move(temporary, file);
        }
    }
}
