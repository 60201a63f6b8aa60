using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Services.ZipCodes.States
{
    public interface IDAOState : IDAO<State>, IDisposable
    {
        IQueryable<State> GetAllEntities();
        StateDTO GetBy(int countryId, string stateCode);
    }
}
