/*
 * Declares data access for languages: raw entities, DTOs of all or only active languages as
 * IQueryable, and a single DTO fetched by id.
 */
namespace MIVITIX.Core.Domain.Services.Languages
{
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Common;
    using MIVITIX.Core.DataTransferObjects.Common;

    public interface IDAOLanguage : IDAO<Language>
    {
        IQueryable<Language> GetAllLanguageEntities();

        IQueryable<LanguageDTO> GetAllLanguages();

        IQueryable<LanguageDTO> GetActiveLanguages();

        LanguageDTO GetByIdLanguage(int id);
    }
}
