/*
 * Serves web supplies from the inherited DAO<WebSupply> in three forms: raw entities, active rows
 * shaped into WebSupplyDTO, and reading or writing one row's Comments by id. The static Projection
 * returns a delegate, not a query, so GetActiveWebSupplies first calls it and then applies the
 * result to GetActives().
 */
using System;
using System.Linq;

using MIVITIX.Core.Domain.Data.Entities.Inventory;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;
using MIVITIX.Core.Shared;

namespace MIVITIX.Core.Domain.Services.WebSupplies
{
    public class DAOWebSupply : DAO<WebSupply>, IDAOWebSupply
    {
        #region Constructor

        public DAOWebSupply(EfUnitOfWork context) : base(context) { }
        public DAOWebSupply(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) {}

        #endregion Constructor

        #region GetAll
        public IQueryable<WebSupply> GetAllEntities()
        {
            return GetAll(false);
        }
        #endregion GetAll

        #region GetAllDTO
        public IQueryable<WebSupplyDTO> GetActiveWebSupplies()
        {
            return Projection()(GetActives());
        }
        #endregion GetAllDTO

        #region Projection
        /// <summary>
        /// Being static and returning a Func, this projection can shape any WebSupply query; the
        /// category name is read through the WebSupplyCategory navigation inside the same Select,
        /// and StatusFormatted is derived from Active, so a row with Active false yields
        /// "INACTIVE".
        /// </summary>
        public static Func<IQueryable<WebSupply>, IQueryable<WebSupplyDTO>> Projection()
        {
            return t => t.Select(l => new WebSupplyDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                WebSupplyCategoryName = l.WebSupplyCategory.Name,
                Active = l.Active,
                StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE"
            });
        }
        #endregion Projection

        #region Get & Set Comment Cell Method

        public string GetComments(int id)
        {
            return GetById(id).Comments;
        }
        public void SetComments(int id, string comment)
        {
            // Load, assign, Update, then BulkCommit: the commit runs after Update so the changed
            // entity is handed to _context before the commit call on that same context.
            var webSupply = GetById(id);

            webSupply.Comments = comment;            

            _context.Update(webSupply);
            _context.BulkCommit(true);
        }

        #endregion Get & Set Comment Cell Method
    }
}
