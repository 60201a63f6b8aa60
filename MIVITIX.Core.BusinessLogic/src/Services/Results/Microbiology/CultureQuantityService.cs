/*
 * Exposes culture quantities through a DAO built in the constructor, forwarding list queries,
 * comment reads and comment updates to it. The list methods return deferred IQueryable results, so
 * the DAO must still be undisposed when callers enumerate them, and Dispose releases it.
 */
using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Comments;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.CultureQuantities;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    /// <summary>
    /// Passing false makes uses of this class raise compiler warnings rather than errors.
    /// </summary>
    [Obsolete("This wont be used anymore.", false)]
    public class CultureQuantityService : ICultureQuantityService
    {
        private IDAOCultureQuantity _dao;

        /// <summary>
        /// Public field holding a projection from an entity query to a DTO query; because it is
        /// written as query syntax over IQueryable, the select composes into the provider's query
        /// instead of running in memory.
        /// </summary>
        public Func<IQueryable<CultureQuantity>, IQueryable<CultureQuantityDTO>> GridProjection = queryable =>
            from x in queryable
            select new CultureQuantityDTO
            {
                Id = x.Id,
                Name = x.Name,
                ShortName = x.ShortName,
                Abbreviation = x.Abbreviation,
                Code = x.Code,
                Comments = x.Comments,
                Active = x.Active,
                StatusFormatted = x.Active ? "ACTIVE" : "INACTIVE"
            };

        public CultureQuantityService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCultureQuantity(connectionString, configuration);
        }

        public IQueryable<CultureQuantityDTO> GetAll()
        {
            return _dao.GetAllCultureQuantities();
        }

        public IQueryable<CultureQuantityDTO> GetActives()
        {
            return _dao.GetActiveCultureQuantities();
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public string GetCommentById(int id)
        {
            return _dao.GetCommentById(id);
        }

        public void UpdateComments(int id, string comment)
        {
            _dao.UpdateComments(id, comment);
        }

        public IQueryable<CultureQuantity> GetAllEntities()
        {
            return _dao?.GetAllEntities();
        }
    }
}
