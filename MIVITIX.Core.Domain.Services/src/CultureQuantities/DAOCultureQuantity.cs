/*
 * Reads and edits CultureQuantity records through the DAO<CultureQuantity> base. Query methods
 * hand base results to Projection, whose select stays inside the IQueryable, so nothing runs until
 * the caller enumerates. UpdateComments instead loads one entity, changes it and passes it to the
 * base Update.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

namespace MIVITIX.Core.Domain.Services.CultureQuantities
{
    public class DAOCultureQuantity : DAO<CultureQuantity>, IDAOCultureQuantity
    {
        public DAOCultureQuantity(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public DAOCultureQuantity(EfUnitOfWork context) : base(context)
        {
        }

        public IQueryable<CultureQuantityDTO> Projection(IQueryable<CultureQuantity> query)
        {
            // The related Tests collection is reduced to its ids, so each DTO holds a list of test
            // ids rather than the test entities themselves.
            return (from x in query
                    select new CultureQuantityDTO
                    {
                        Id = x.Id,
                        Name = x.Name,
                        ShortName = x.ShortName,
                        Abbreviation = x.Abbreviation,
                        Code = x.Code,
                        Comments = x.Comments,
                        Tests = x.Tests.Select(t => t.Id).ToList(),
                        Active = x.Active
                    });
        }

        public IQueryable<CultureQuantityDTO> GetAllCultureQuantities()
        {
            // Every record, active or not, tracked; GetActiveCultureQuantities gives the active ones.
            return Projection(GetAll(noTracking: false));
        }

        public IQueryable<CultureQuantityDTO> GetActiveCultureQuantities()
        {
            return Projection(GetActives());
        }

        public string GetCommentById(int id)
        {
            // SingleOrDefault returns null when no record has this id and throws if more than one
            // matches.
            return GetAll(noTracking: false).Where(t => t.Id == id).Select(t => t.Comments).SingleOrDefault();
        }

        public void UpdateComments(int id, string comment)
        {
            // The entity is loaded first so that only Comments is assigned before the whole object
            // goes to Update.
            var result = GetById(id);
            result.Comments = comment;
            Update(result);
        }

        /// <summary>
        /// Unlike the other getters, this returns the entities themselves, not DTOs.
        /// </summary>
        public IQueryable<CultureQuantity> GetAllEntities()
        {
            return GetAll(noTracking: false);
        }
    }
}
