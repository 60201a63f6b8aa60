/*
 * Describes a Windows service by name, display name and description, with its status as a
 * ServiceControllerStatus value.
 */
using System.ServiceProcess;

namespace MIVITIX.Core.Domain.Data.Entities.System
{
    public class WindowsService : LISEntity
    {
        public string ServiceName { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public ServiceControllerStatus Status { get; set; }
    }
}
