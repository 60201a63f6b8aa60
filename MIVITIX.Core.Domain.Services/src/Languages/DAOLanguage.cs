/*
 * Reads languages either as entities or as LanguageDTO queries shaped by one shared Projection.
 */
namespace MIVITIX.Core.Domain.Services.Languages
{
    using MIVITIX.Core.DataTransferObjects.Common;
    using MIVITIX.Core.Domain.Data.Entities.Common;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using System;
    using System.Linq;
    using System.Linq.Expressions;

    public class DAOLanguage : DAO<Language>, IDAOLanguage
    {
        public DAOLanguage(EfUnitOfWork context) : base(context) { }

        public DAOLanguage(string connectionString, Data.EntityFramework.Services.SqlConfiguration configuration) : base(connectionString, configuration) { }

        public IQueryable<LanguageDTO> GetActiveLanguages()
        {
            return Projection()(GetActives());
        }

        public IQueryable<Language> GetAllLanguageEntities()
        {
            return GetAll(false);
        }

        public IQueryable<LanguageDTO> GetAllLanguages()
        {
            return Projection()(GetAll(false));
        }

        /// <summary>
        /// Unlike the query methods, builds the DTO from a loaded entity through its constructor.
        /// </summary>
        public LanguageDTO GetByIdLanguage(int id)
        {
            return new LanguageDTO(GetById(id));
        }

        /// <summary>
        /// Returns a function rather than a query so the same Id, Name and Active mapping applies
        /// to any language query, as the active and all-language reads both use it.
        /// </summary>
        public static Func<IQueryable<Language>, IQueryable<LanguageDTO>> Projection()
        {
            return t => t.Select(l =>
                new LanguageDTO
                {
                    Id = l.Id,
                    Name = l.Name,
                    Active = l.Active
                });
        }
    }
}
