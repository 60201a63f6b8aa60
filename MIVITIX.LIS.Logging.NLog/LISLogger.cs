using System;
using System.Reflection;

using global::NLog;
using global::NLog.Config;
using global::NLog.Targets;

namespace MIVITIX.LIS.Logging.NLog
{
    /// <summary>
    /// The program's log. Writes through NLog; when the program ships no NLog.config of its own,
    /// entries go to the console and to logs/&lt;program&gt;.log beside the program.
    /// </summary>
    public static class LISLogger
    {
        private const string Layout = "${longdate}|${level:uppercase=true}|${message}${onexception:${newline}${exception:format=tostring}}";

        private static readonly Logger _logger;

        static LISLogger()
        {
            if (LogManager.Configuration == null)
            {
                var configuration = new LoggingConfiguration();
                var file = new FileTarget("file") { FileName = "${basedir}/logs/" + (Assembly.GetEntryAssembly()?.GetName().Name ?? "LIS") + ".log", Layout = Layout, Encoding = System.Text.Encoding.UTF8 };
                var console = new ConsoleTarget("console") { Layout = Layout };
                configuration.AddRule(LogLevel.Debug, LogLevel.Fatal, file);
                configuration.AddRule(LogLevel.Debug, LogLevel.Fatal, console);
                LogManager.Configuration = configuration;
            }

            _logger = LogManager.GetLogger("LIS");
        }

        public static void WriteErrorLog(Exception exception, string message = null)
        {
            _logger.Error(exception, message ?? exception?.Message);
        }

        public static void WriteErrorLog(string message)
        {
            _logger.Error(message);
        }

        public static void WriteWarningLog(string message)
        {
            _logger.Warn(message);
        }

        public static void WriteWarningLog(Exception exception)
        {
            _logger.Warn(exception, exception?.Message);
        }

        public static void WriteInfoLog(string message, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                _logger.Info(message);
            }
            else
            {
                _logger.Info(message, args);
            }
        }

        public static void WriteDebugLog(string message)
        {
            _logger.Debug(message);
        }
    }
}
