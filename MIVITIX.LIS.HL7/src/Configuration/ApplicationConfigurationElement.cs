/*
 * A configuration element holding the namespaceId and universalId strings. Each getter reads the
 * base indexer with a key from ReadString, and the 'as' cast yields null if the stored value is
 * not a string.
 */
using static Bindings.StringTable;
using System.Configuration;

namespace MIVITIX.LIS.HL7.Configuration
{
    public class ApplicationConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("namespaceId")]
        public string NamespaceId
        {
            get { return this[ReadString(1161)] as string; }
        }

        [ConfigurationProperty("universalId")]
        public string UniversalId
        {
            get { return this[ReadString(1184)] as string; }
        }
    }
}
