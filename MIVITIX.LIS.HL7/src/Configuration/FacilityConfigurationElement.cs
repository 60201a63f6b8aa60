/*
 * A configuration element holding the namespaceId and universalId strings for one facility.
 * Getters read the indexer with ReadString keys and return null for non-string values.
 */
using static Bindings.StringTable;
using System.Configuration;

namespace MIVITIX.LIS.HL7.Configuration
{
    public class FacilityConfigurationElement : ConfigurationElement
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
