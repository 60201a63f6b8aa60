/*
 * Describes an installed service by name, display name, description and ServiceControllerStatus.
 */
using System.ServiceProcess;

namespace MIVITIX.Core.DataTransferObjects.System
{
    public class WindowsServiceDTO : LISDTO
    {
        public string ServiceName { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public ServiceControllerStatus Status { get; set; }

        /// <summary>
        /// Two instances are equal when their ServiceName strings match by ordinal, case-sensitive
        /// comparison; null or any other type gives false, and a null ServiceName on this instance
        /// throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as WindowsServiceDTO;
            if (other == null)
                return false;
            else
                return ServiceName.Equals(other.ServiceName);
        }
    }
}
