/*
 * A configuration element grouping two FacilityConfigurationElement children, sending and
 * receiving. Each getter reads the indexer with a ReadString key, and the 'as' cast returns null
 * for any value of another type.
 */
using static Bindings.StringTable;
using System.Configuration;

namespace MIVITIX.LIS.HL7.Configuration
{
    public class FacilitiesConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("sending")]
        public FacilityConfigurationElement Sending
        {
            get { return this[ReadString(1207)] as FacilityConfigurationElement; }
        }

        [ConfigurationProperty("receiving")]
        public FacilityConfigurationElement Receiving
        {
            get { return this[ReadString(1222)] as FacilityConfigurationElement; }
        }
    }
}
