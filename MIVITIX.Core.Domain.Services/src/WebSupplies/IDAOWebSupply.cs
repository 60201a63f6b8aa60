using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;
using MIVITIX.Core.Domain.Data.Entities.Inventory;
using MIVITIX.Core.Shared;

namespace MIVITIX.Core.Domain.Services.WebSupplies
{
    public interface IDAOWebSupply : IDAO<WebSupply>, IDisposable
    {
        IQueryable<WebSupply> GetAllEntities();
        IQueryable<WebSupplyDTO> GetActiveWebSupplies();
        string GetComments(int id);
        void SetComments(int id, string comment);
    }
}
