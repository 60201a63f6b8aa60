using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Services.ZipCodes.Cities
{
    public interface IDAOCity : IDAO<City>, IDisposable
    {
        IQueryable<City> GetAllEntities();
        CityDTO GetBy(int stateId, string cityName);
        int InsertCity(CityDTO dto);
    }
}
