// Stand-in for SQL Server: the functions that SQL sent to SQLite calls and SQLite lacks, bound on each connection
// when it opens. last_rows_affected, CHARINDEX and Reverse come from the EF6 provider's SQL (inserts and updates,
// Contains/StartsWith, EndsWith); TruncateTime, AddHours, AddMinutes, AddDays, CreateDateTime, DiffMinutes and DiffDays
// are the canonical DbFunctions the provider leaves untranslated; GETDATE and GETUTCDATE are SQL Server's, called by
// EfUnitOfWork.
using System;
using System.Data.SQLite;

namespace SqlServer
{
    internal class StoreFunctions : SQLiteFunction
    {
        private readonly Func<StoreFunctions, object[], object> _body;

        private StoreFunctions(Func<StoreFunctions, object[], object> body)
        {
            _body = body;
        }

        public static void Bind(SQLiteConnection connection)
        {
            Bind(connection, "last_rows_affected", 0, (f, a) => connection.Changes);
            Bind(connection, "GETDATE", 0, (f, a) => DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified));
            Bind(connection, "GETUTCDATE", 0, (f, a) => DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified));
            Bind(connection, "CHARINDEX", 2, (f, a) => Nulls(a) ?? (long)(a[1].ToString().IndexOf(a[0].ToString(), StringComparison.Ordinal) + 1));
            Bind(connection, "Reverse", 1, (f, a) =>
            {
                if (Nulls(a) != null) return DBNull.Value;
                var chars = a[0].ToString().ToCharArray();
                Array.Reverse(chars);
                return new string(chars);
            });
            Bind(connection, "TruncateTime", 1, (f, a) => Nulls(a) ?? f.Date(a[0]).Date);
            Bind(connection, "AddDays", 2, (f, a) => Nulls(a) ?? f.Date(a[0]).AddDays(Convert.ToDouble(a[1])));
            Bind(connection, "AddHours", 2, (f, a) => Nulls(a) ?? f.Date(a[0]).AddHours(Convert.ToDouble(a[1])));
            Bind(connection, "AddMinutes", 2, (f, a) => Nulls(a) ?? f.Date(a[0]).AddMinutes(Convert.ToDouble(a[1])));
            Bind(connection, "CreateDateTime", 6, (f, a) => Nulls(a) ?? new DateTime(Convert.ToInt32(a[0]), Convert.ToInt32(a[1]), Convert.ToInt32(a[2]),
                Convert.ToInt32(a[3]), Convert.ToInt32(a[4]), 0).AddSeconds(Convert.ToDouble(a[5])));
            // Minute boundaries crossed, as SQL Server's DATEDIFF(minute, a, b).
            Bind(connection, "DiffMinutes", 2, (f, a) => Nulls(a) ?? (long)((f.Date(a[1]).Ticks / TimeSpan.TicksPerMinute) - (f.Date(a[0]).Ticks / TimeSpan.TicksPerMinute)));
            // Day boundaries crossed, as SQL Server's DATEDIFF(day, a, b).
            Bind(connection, "DiffDays", 2, (f, a) => Nulls(a) ?? (long)((f.Date(a[1]).Ticks / TimeSpan.TicksPerDay) - (f.Date(a[0]).Ticks / TimeSpan.TicksPerDay)));
        }

        private static void Bind(SQLiteConnection connection, string name, int arguments, Func<StoreFunctions, object[], object> body)
        {
            connection.BindFunction(new SQLiteFunctionAttribute(name, arguments, FunctionType.Scalar), new StoreFunctions(body));
        }

        public override object Invoke(object[] args)
        {
            return _body(this, args);
        }

        // SQL's rule: a NULL argument gives NULL.
        private static object Nulls(object[] args)
        {
            return Array.Exists(args, a => a == null || a is DBNull) ? DBNull.Value : null;
        }

        // Dates are stored as text in the connection's format.
        private DateTime Date(object value)
        {
            return value is DateTime date ? date : SQLiteConvert.ToDateTime(value.ToString());
        }
    }
}
