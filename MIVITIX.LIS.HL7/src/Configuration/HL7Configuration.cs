/*
 * The root configuration section for HL7 settings: version, character set, the two acknowledgement
 * types and country as plain strings, plus processing, facilities and applications as nested
 * elements. Every getter reads the base indexer with a key produced by ReadString instead of
 * repeating the attribute's literal name, and it casts with 'as', so a value of another type comes
 * back as null. LoadFromConfigFile is the entry point that fetches the section from the
 * application configuration through ConfigurationManager.
 */
using static Bindings.StringTable;
using System.Configuration;

namespace MIVITIX.LIS.HL7.Configuration
{
    public class HL7Configuration : ConfigurationSection
    {
        private const string DefaultSectionName = "hl7";

        /// <summary>
        /// IsRequired makes the configuration system report an error when the attribute is missing
        /// from the section.
        /// </summary>
        [ConfigurationProperty("version", IsRequired = true)]
        public string Version
        {
            get { return this[ReadString(1241)] as string; }
        }

        [ConfigurationProperty("characterSet")]
        public string CharacterSet
        {
            get { return this[ReadString(1256)] as string; }
        }

        [ConfigurationProperty("acceptAckType")]
        public string AcceptAcknowledgementType
        {
            // The acknowledgement type is kept as raw text here; nothing in this class converts it
            // to an enum value.
            get { return this[ReadString(1281)] as string; }
        }

        [ConfigurationProperty("applicationAckType")]
        public string ApplicationAcknowledgementType
        {
            get { return this[ReadString(1308)] as string; }
        }

        [ConfigurationProperty("country", IsRequired = true)]
        public string Country
        {
            get { return this[ReadString(1345)] as string; }
        }

        [ConfigurationProperty("processing")]
        public ProcessingConfigurationElement Processing
        {
            get { return this[ReadString(1360)] as ProcessingConfigurationElement; }
        }

        [ConfigurationProperty("facilities")]
        public FacilitiesConfigurationElement Facilities
        {
            get { return this[ReadString(1381)] as FacilitiesConfigurationElement; }
        }

        [ConfigurationProperty("applications")]
        public ApplicationsConfigurationElement Applications
        {
            get { return this[ReadString(1402)] as ApplicationsConfigurationElement; }
        }

        /// <summary>
        /// A null sectionName falls back to the key from ReadString(1427). The result is null when
        /// the section is absent or is not an HL7Configuration.
        /// </summary>
        public static HL7Configuration LoadFromConfigFile(string sectionName = null)
        {
            return ConfigurationManager.GetSection(sectionName ?? ReadString(1427)) as HL7Configuration;
        }
    }
}
