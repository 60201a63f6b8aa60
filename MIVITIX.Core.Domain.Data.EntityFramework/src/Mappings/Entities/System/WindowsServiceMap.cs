/*
 * Maps WindowsService's service name, display name, description and status properties to columns
 * with convention defaults.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.System
{
    using MIVITIX.Core.Domain.Data.Entities.System;

    internal class WindowsServiceMap : LISEntityMap<WindowsService>
    {
        public WindowsServiceMap()
        {
            Property(x => x.ServiceName);
            Property(x => x.DisplayName);
            Property(x => x.Description);
            Property(x => x.Status);
        }
    }
}
