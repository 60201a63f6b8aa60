using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;
using MIVITIX.Core.Domain.Data.Entities.Inventory;

namespace MIVITIX.Core.Domain.Services.WebSupplies.WebSupplyCategories
{
    public interface IDAOWebSupplyCategory : IDAO<WebSupplyCategory>, IDisposable
    {
        IQueryable<WebSupplyCategory> GetAllEntities();
        IQueryable<WebSupplyCategoryDTO> GetAllWebSupplyCategories();
        IQueryable<WebSupplyCategoryDTO> GetActiveWebSupplyCategories();
    }
}
