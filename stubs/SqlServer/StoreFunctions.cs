// Stand-in for SQL Server: the functions that SQL sent to SQLite calls and SQLite lacks, bound on each connection
// when it opens. last_rows_affected, CHARINDEX and Reverse come from the EF6 provider's SQL (inserts and updates,
// Contains/StartsWith, EndsWith); TruncateTime, AddHours, AddMinutes, AddDays, CreateDateTime, DiffMinutes and DiffDays
// are the canonical DbFunctions the provider leaves untranslated; GETDATE, GETUTCDATE, DATEDIFF, DATEPART and DATENAME
// are SQL Server's, called by EfUnitOfWork and through SqlFunctions.
using System;
using System.Data.SQLite;
using System.Globalization;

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
            Bind(connection, "DiffMinutes", 2, (f, a) => Nulls(a) ?? Boundaries("minute", f.Date(a[1])) - Boundaries("minute", f.Date(a[0])));
            Bind(connection, "DiffDays", 2, (f, a) => Nulls(a) ?? Boundaries("day", f.Date(a[1])) - Boundaries("day", f.Date(a[0])));
            Bind(connection, "DATEDIFF", 3, (f, a) => Nulls(a) ?? Boundaries(Unit(a[0]), f.Date(a[2])) - Boundaries(Unit(a[0]), f.Date(a[1])));
            Bind(connection, "DATEPART", 2, (f, a) => Nulls(a) ?? Part(Unit(a[0]), f.Date(a[1])));
            Bind(connection, "DATENAME", 2, (f, a) => Nulls(a) ?? Name(Unit(a[0]), f.Date(a[1])));
        }

        // SQL Server's datepart abbreviations, by the part's name.
        private static string Unit(object datepart)
        {
            var name = datepart.ToString().ToLowerInvariant();
            switch (name)
            {
                case "yy": case "yyyy": return "year";
                case "qq": case "q": return "quarter";
                case "mm": case "m": return "month";
                case "dy": case "y": return "dayofyear";
                case "dd": case "d": return "day";
                case "wk": case "ww": return "week";
                case "dw": case "w": return "weekday";
                case "hh": return "hour";
                case "mi": case "n": return "minute";
                case "ss": case "s": return "second";
                case "ms": return "millisecond";
                default: return name;
            }
        }

        // The part's boundaries from 0001-01-01 (a Monday) to the date; DATEDIFF counts the boundaries crossed, weeks
        // beginning on Sunday.
        private static long Boundaries(string unit, DateTime date)
        {
            switch (unit)
            {
                case "year": return date.Year;
                case "quarter": return date.Year * 4L + (date.Month - 1) / 3;
                case "month": return date.Year * 12L + date.Month;
                case "dayofyear": case "day": case "weekday": return date.Ticks / TimeSpan.TicksPerDay;
                case "week": return (date.Ticks / TimeSpan.TicksPerDay + 1) / 7;
                case "hour": return date.Ticks / TimeSpan.TicksPerHour;
                case "minute": return date.Ticks / TimeSpan.TicksPerMinute;
                case "second": return date.Ticks / TimeSpan.TicksPerSecond;
                case "millisecond": return date.Ticks / TimeSpan.TicksPerMillisecond;
                default: throw new ArgumentException(unit + " is not a datepart of DATEDIFF");
            }
        }

        // DATEPART, with SQL Server's default first day of the week: Sunday is weekday 1, and week 1 holds January 1.
        private static long Part(string unit, DateTime date)
        {
            switch (unit)
            {
                case "year": return date.Year;
                case "quarter": return (date.Month + 2) / 3;
                case "month": return date.Month;
                case "dayofyear": return date.DayOfYear;
                case "day": return date.Day;
                case "week": return (date.DayOfYear + (int)new DateTime(date.Year, 1, 1).DayOfWeek - 1) / 7 + 1;
                case "weekday": return (int)date.DayOfWeek + 1;
                case "hour": return date.Hour;
                case "minute": return date.Minute;
                case "second": return date.Second;
                case "millisecond": return date.Millisecond;
                default: throw new ArgumentException(unit + " is not a datepart of DATEPART");
            }
        }

        // DATENAME: the month's and the weekday's names; for the other parts, DATEPART's number as text.
        private static string Name(string unit, DateTime date)
        {
            switch (unit)
            {
                case "month": return date.ToString("MMMM", CultureInfo.InvariantCulture);
                case "weekday": return date.DayOfWeek.ToString();
                default: return Part(unit, date).ToString(CultureInfo.InvariantCulture);
            }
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
