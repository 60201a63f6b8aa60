/*
 * A configuration element grouping two ApplicationConfigurationElement children, sending and
 * receiving. Each getter reads the indexer with a ReadString key, and the 'as' cast returns null
 * for any value of another type.
 */
using static Bindings.StringTable;
using System.Configuration;

namespace MIVITIX.LIS.HL7.Configuration
{
    public class ApplicationsConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("sending")]
        public ApplicationConfigurationElement Sending
        {
            get { return this[ReadString(1207)] as ApplicationConfigurationElement; }
        }

        [ConfigurationProperty("receiving")]
        public ApplicationConfigurationElement Receiving
        {
            get { return this[ReadString(1222)] as ApplicationConfigurationElement; }
        }
    }
}
