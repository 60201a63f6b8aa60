/*
 * Reads a service's JSON settings file into a caller-chosen type. The service name comes from the
 * host service configuration and the company from the entry assembly's AssemblyCompanyAttribute.
 * Both are combined into a path under the common application data folder. A missing folder or file
 * is created first, and then the file's text is deserialized.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace MIVITIX.LIS.Service.Configuration
{
    public static class HostServiceConfigurationManager
    {
        private static readonly string _configurationFilename = "config.json";
        private static string _configurationFolderName = "conf";

        public static T GetServiceConfiguration<T>()
        {
            //Load the host service configuration to get the service name
            var hostServiceConfiguration = HostServiceConfiguration.LoadFromConfigFile(null);
            if (hostServiceConfiguration == null)
            {
                throw new System.Configuration.ConfigurationErrorsException();
            }

            //Retrieve the service configuration according to the service name
            var customAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            AssemblyCompanyAttribute result = null;
            // Only the first company attribute is used. An entry assembly without one leaves
            // result null, so the method throws.
            if (customAttributes.Length != 0)
            {
                result = customAttributes[0] as AssemblyCompanyAttribute;
            }

            if (result == null)
            {
                throw new Exception();
            }

            // Despite its name, this variable holds the full file path rather than a folder. For
            // example, company X and service name Y give <common app data>\X\Y\conf\config.json.
            var serviceConfigurationDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), result.Company, hostServiceConfiguration.Name, _configurationFolderName, _configurationFilename);
            var serviceConfigurationDirectoryPath = Path.GetDirectoryName(serviceConfigurationDirectory);
            if (serviceConfigurationDirectoryPath == null)
            {
                throw new Exception();
            }

            if (!Directory.Exists(serviceConfigurationDirectoryPath))
            {
                Directory.CreateDirectory(serviceConfigurationDirectoryPath);
            }

            if (!File.Exists(serviceConfigurationDirectory))
            {
                // Dispose closes the handle that File.Create opened, so ReadAllText below can open
                // the file. A file created here is empty.
                File.Create(serviceConfigurationDirectory).Dispose();
            }

            return JsonConvert.DeserializeObject<T>(File.ReadAllText(serviceConfigurationDirectory));
        }
    }
}
