/*
 * Supplies web supply categories from the inherited DAO<WebSupplyCategory>, either as raw entities
 * or as WebSupplyCategoryDTO queries. Both DTO methods reuse the static Projection delegate, one
 * over GetAll(false) and one over GetActives(), so they differ only in the base query they feed
 * it.
 */
using System;
using System.Linq;

using MIVITIX.Core.Domain.Data.Entities.Inventory;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;

namespace MIVITIX.Core.Domain.Services.WebSupplies.WebSupplyCategories
{
    public class DAOWebSupplyCategory : DAO<WebSupplyCategory>, IDAOWebSupplyCategory
    {
        #region Constructor

        public DAOWebSupplyCategory(EfUnitOfWork context) : base(context) { }
        public DAOWebSupplyCategory(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        #endregion Constructor

        #region GetAll
        public IQueryable<WebSupplyCategory> GetAllEntities()
        {
            return GetAll(false);
        }
        #endregion GetAll

        #region GetAllDTO
        public IQueryable<WebSupplyCategoryDTO> GetAllWebSupplyCategories() 
        {
            return Projection()(GetAll(false));
        }

        public IQueryable<WebSupplyCategoryDTO> GetActiveWebSupplyCategories()
        {
            return Projection()(GetActives());
        }
        #endregion GetAllDTO

        #region Projection
        /// <summary>
        /// The delegate wraps a Select, so the returned query stays deferred; being public and
        /// static, it can also shape category queries built outside this class.
        /// </summary>
        public static Func<IQueryable<WebSupplyCategory>, IQueryable<WebSupplyCategoryDTO>> Projection()
        {
            return t => t.Select(l => new WebSupplyCategoryDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,                
                Active = l.Active
            });
        }
        #endregion Projection
    }
}
