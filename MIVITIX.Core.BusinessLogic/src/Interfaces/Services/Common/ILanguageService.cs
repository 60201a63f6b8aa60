using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    /// <summary>
    /// Responsible for the work with the designated service of the type Language.
    /// </summary>
    /// <seealso cref="T:IService{LanguageDTO}" />
    public interface ILanguageService : IService<LanguageDTO>, IDisposable
    {
        /// <summary>
        /// Returns a DTO, while GetAllEntities returns entities.
        /// </summary>
        LanguageDTO GetById(int id);

        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<Language> GetAllEntities();
    }
}
