/*
 * Selects Newtonsoft JSON serialization for Rebus through delegates handed to the inherited
 * Configure. One overload keeps the library defaults; the other takes caller settings and an
 * optional encoding.
 */
using Newtonsoft.Json;
using Rebus.Config;
using Rebus.Serialization;
using Rebus.Serialization.Json;
using System;
using System.Text;

namespace MIVITIX.LIS.Msmq.Rebus.Fluent
{
    public class SerializationFluentConfigurer : FluentConfigurer<StandardConfigurer<ISerializer>>
    {
        public SerializationFluentConfigurer()
        {
        }

        public SerializationFluentConfigurer UseNewtonsoftJson()
        {
            Configure(configurer => configurer.UseNewtonsoftJson());

            return this;
        }

        public SerializationFluentConfigurer UseNewtonsoftJson(JsonSerializerSettings jsonSettings, Encoding encoding = null)
        {
            if (jsonSettings == null)
            {
                throw new ArgumentNullException();
            }

            // Only jsonSettings is checked; encoding is forwarded as given, including null when it
            // is omitted.
            Configure(configurer => configurer.UseNewtonsoftJson(jsonSettings, encoding));

            return this;
        }
    }
}
