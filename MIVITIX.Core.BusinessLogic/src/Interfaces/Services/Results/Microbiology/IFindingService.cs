/*
 * Declares a disposable finding service, extending the generic FindingDTO service with an entity
 * query, comments by id and lookup by code.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    public interface IFindingService: IService<FindingDTO>, IDisposable
    {
        /// <summary>
        /// Returns Finding entities, not DTOs, as an IQueryable for further filtering.
        /// </summary>
        IQueryable<Finding> GetAllEntities();
        string GetComments(int id);
        void SetComments(int id, string comment);
        /// <summary>
        /// Looks up a single FindingDTO by its string code rather than by id.
        /// </summary>
        FindingDTO GetByCode(string code);
    }
}
