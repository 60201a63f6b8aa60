/*
 * A configuration element holding the processing id and mode strings. Getters read the indexer
 * with ReadString keys and return null for non-string values.
 */
using static Bindings.StringTable;
using System.Configuration;

namespace MIVITIX.LIS.HL7.Configuration
{
    public class ProcessingConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("id")]
        public string Id
        {
            get { return this[ReadString(1434)] as string; }
        }

        [ConfigurationProperty("mode")]
        public string Mode
        {
            get { return this[ReadString(1439)] as string; }
        }
    }
}
