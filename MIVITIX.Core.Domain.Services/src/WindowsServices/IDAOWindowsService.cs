using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.System;
using MIVITIX.Core.Domain.Data.Entities.System;

namespace MIVITIX.Core.Domain.Services.WindowsServices
{
    public interface IDAOWindowsService : IDAO<WindowsService>, IDisposable
    {
        IQueryable<WindowsServiceDTO> GetAllWindowsService(bool noTracking = false);
        void UpdateWindowsService(IEnumerable<WindowsServiceDTO> services);
        void UpdateWindowsService(WindowsServiceDTO service);
    }
}
