/*
 * Reads languages as DTO or entity queries, or as one DTO by id, through a DAO it creates from a
 * connection string and SQL configuration.
 */
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Services.Languages;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Common
{
    /// <summary>
    /// It implements no interface, so it is not IDisposable and a using statement cannot dispose
    /// it; call Dispose directly to release the DAO.
    /// </summary>
    public class LanguageService
    {
        private readonly IDAOLanguage _dao;

        public LanguageService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOLanguage(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<LanguageDTO> GetActive()
        {
            return _dao.GetActiveLanguages();
        }

        public IQueryable<LanguageDTO> GetAll() => _dao.GetAllLanguages();

        public LanguageDTO GetById(int id) => _dao.GetByIdLanguage(id);

        public IQueryable<Language> GetAllEntities() => _dao.GetAllLanguageEntities();
    }
}
