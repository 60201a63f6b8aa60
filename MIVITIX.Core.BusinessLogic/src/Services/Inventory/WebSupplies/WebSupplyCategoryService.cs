/*
 * Passes web-supply category queries through to a data-access object. The object is built from the
 * connection string and SQL configuration, owned by the instance and released in Dispose. Callers
 * can get raw entities, all categories as DTOs, or only the active ones. The returned queries are
 * enumerated against that object, so this should happen before Dispose.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.WebSupplies.WebSupplyCategories;

namespace MIVITIX.Core.BusinessLogic.Services.Inventory.WebSupplies
{
    public class WebSupplyCategoryService : IDisposable
    {
        private readonly IDAOWebSupplyCategory _dao;

        public WebSupplyCategoryService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOWebSupplyCategory(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// Returns entities rather than DTOs, for callers that shape their own projection.
        /// </summary>
        public IQueryable<Domain.Data.Entities.Inventory.WebSupplyCategory> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<WebSupplyCategoryDTO> GetAll()
        {
            return _dao.GetAllWebSupplyCategories();
        }

        public IQueryable<WebSupplyCategoryDTO> GetActive()
        {
            return _dao.GetActiveWebSupplyCategories();
        }
    }
}
