using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Services.ZipCodes
{
    public interface IDAOZipCode : IDAO<ZipCode>, IDisposable
    {
        IQueryable<ZipCode> GetAllEntities();
        ZipCodeDTO GetBy(int cityId, string zipCode);
        int InsertZipCode(ZipCodeDTO dto);
    }
}
