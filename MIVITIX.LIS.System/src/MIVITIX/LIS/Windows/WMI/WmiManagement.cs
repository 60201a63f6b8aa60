using System.Collections.Generic;
using System.Management;

namespace MIVITIX.LIS.Windows.WMI
{
    /// <summary>
    /// Runs WMI queries on this machine.
    /// </summary>
    internal static class WmiManagement
    {
        /// <summary>
        /// Runs the query in the given scope and gives every property value of every object found, in order.
        /// </summary>
        internal static IEnumerable<string> Query(string scope, string query)
        {
            using (var searcher = new ManagementObjectSearcher(new ManagementScope(scope), new ObjectQuery(query)))
            using (ManagementObjectCollection results = searcher.Get())
            {
                foreach (ManagementBaseObject result in results)
                {
                    foreach (PropertyData property in result.Properties)
                        yield return property.Value?.ToString();
                }
            }
        }
    }
}
