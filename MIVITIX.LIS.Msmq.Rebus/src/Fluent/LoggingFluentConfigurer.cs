/*
 * Offers a fluent NLog method that hands the inherited Configure a delegate calling Rebus's NLog
 * setup, then returns this for chaining.
 */
using Rebus.Config;
using Rebus.NLog.Config;

namespace MIVITIX.LIS.Msmq.Rebus.Fluent
{
    public class LoggingFluentConfigurer : FluentConfigurer<RebusLoggingConfigurer>
    {
        public LoggingFluentConfigurer()
        {
        }

        public LoggingFluentConfigurer NLog()
        {
            Configure(configurer => configurer.NLog());

            return this;
        }
    }
}
