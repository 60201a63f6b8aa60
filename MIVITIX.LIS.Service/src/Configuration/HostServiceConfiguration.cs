using System.Configuration;

using MIVITIX.LIS.Service.Enums;

namespace MIVITIX.LIS.Service.Configuration
{
    /// <summary>
    /// The service section of a host service's app.config:
    /// &lt;service name="..." display="..." startUpMode="Manually" pauseable="false" /&gt;.
    /// </summary>
    public class HostServiceConfiguration : ConfigurationSection
    {
        private const string DefaultSectionName = "service";

        /// <summary>
        /// Null when the attribute is absent, so callers can fall back to their own name.
        /// </summary>
        [ConfigurationProperty("name")]
        public string Name
        {
            get { return NullIfEmpty((string)this["name"]); }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("display")]
        public string Display
        {
            get { return NullIfEmpty((string)this["display"]); }
            set { this["display"] = value; }
        }

        [ConfigurationProperty("startUpMode", DefaultValue = StartupMode.Automatically)]
        public StartupMode StartUpMode
        {
            get { return (StartupMode)this["startUpMode"]; }
            set { this["startUpMode"] = value; }
        }

        [ConfigurationProperty("pauseable", DefaultValue = false)]
        public bool Pauseable
        {
            get { return (bool)this["pauseable"]; }
            set { this["pauseable"] = value; }
        }

        /// <summary>
        /// Reads the section from the program's configuration file; null when the file has no such
        /// section. A null name means the "service" section.
        /// </summary>
        public static HostServiceConfiguration LoadFromConfigFile(string sectionName = null)
        {
            return ConfigurationManager.GetSection(sectionName ?? DefaultSectionName) as HostServiceConfiguration;
        }

        private static string NullIfEmpty(string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
