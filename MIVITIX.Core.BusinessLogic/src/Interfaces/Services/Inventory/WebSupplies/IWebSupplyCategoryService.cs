using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;
using MIVITIX.Core.Domain.Data.Entities.Inventory;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Inventory.WebSupplies
{
    /// <summary>
    /// Responsible for the work with the designated service of the type WebSupplyCategories.
    /// </summary>
    public interface IWebSupplyCategoryService : IService<WebSupplyCategoryDTO>, IDisposable
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<WebSupplyCategory> GetAllEntities();
    }
}
