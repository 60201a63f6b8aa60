/*
 * Maps one provider entry in configuration, exposing its code and type attributes.
 */
using System.Configuration;

namespace App.Billing
{
    class ProviderConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("code")]
        public string Code
        {
            get { return base["code"] as string; }
        }

        [ConfigurationProperty("type")]
        public string TypeName
        {
            get { return base["type"] as string; }
        }

        /// <summary>
        /// Parsed from TypeName through EnumHelper on every read; the result is not cached.
        /// </summary>
        public AccessRight Kind
        {
            get { return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<AccessRight>(TypeName); }
        }
    }
}
