// Stand-in for the Rebus.NLog library: the configuration call that makes a bus log through NLog.
using Rebus.Config;

namespace Rebus.NLog.Config
{
    public static class NLogConfigurationExtensions
    {
        /// <summary>
        /// Rebus logs through NLog, with whatever targets NLog is configured with.
        /// </summary>
        public static void NLog(this RebusLoggingConfigurer configurer)
        {
            configurer.Use(new NLogLoggerFactory());
        }
    }
}
