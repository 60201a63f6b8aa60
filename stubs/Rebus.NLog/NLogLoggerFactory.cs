// Stand-in for the Rebus.NLog library: a Rebus logger factory whose loggers write through NLog,
// one NLog logger per Rebus type.
using System;
using NLog;
using Rebus.Logging;

namespace Rebus.NLog
{
    /// <summary>
    /// Gives Rebus an NLog logger named after the type asking for it.
    /// </summary>
    public class NLogLoggerFactory : AbstractRebusLoggerFactory
    {
        protected override ILog GetLogger(Type type)
        {
            return new NLogLogger(LogManager.GetLogger(type.FullName), this);
        }

        private class NLogLogger : ILog
        {
            private readonly Logger _logger;
            private readonly NLogLoggerFactory _factory;

            public NLogLogger(Logger logger, NLogLoggerFactory factory)
            {
                _logger = logger;
                _factory = factory;
            }

            public void Debug(string message, params object[] objs)
            {
                if (_logger.IsDebugEnabled) _logger.Debug(_factory.RenderString(message, objs));
            }

            public void Info(string message, params object[] objs)
            {
                if (_logger.IsInfoEnabled) _logger.Info(_factory.RenderString(message, objs));
            }

            public void Warn(string message, params object[] objs)
            {
                if (_logger.IsWarnEnabled) _logger.Warn(_factory.RenderString(message, objs));
            }

            public void Warn(Exception exception, string message, params object[] objs)
            {
                if (_logger.IsWarnEnabled) _logger.Warn(exception, _factory.RenderString(message, objs));
            }

            public void Error(string message, params object[] objs)
            {
                if (_logger.IsErrorEnabled) _logger.Error(_factory.RenderString(message, objs));
            }

            public void Error(Exception exception, string message, params object[] objs)
            {
                if (_logger.IsErrorEnabled) _logger.Error(exception, _factory.RenderString(message, objs));
            }
        }
    }
}
