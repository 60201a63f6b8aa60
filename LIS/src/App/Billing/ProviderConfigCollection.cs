/*
 * Defines a configuration-file collection of provider elements, keyed by each element's code.
 */
using System.Configuration;

namespace App.Billing
{
    class ProviderConfigCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ProviderConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Elements of any other type are rejected with an exception instead of being given a
            // key.
            if (!(element is ProviderConfigElement v))
            {
                throw new System.Exception($"Invalid type of configuration element in {nameof(ProviderConfigCollection)}");
            }

            return v.Code;
        }
    }
}
