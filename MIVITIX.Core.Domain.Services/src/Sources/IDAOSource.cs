/*
 * Declares access to microbiology sources: an entity query, an active-only DTO query, and one
 * comment string per source, read and written by id.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Sources
{
    public interface IDAOSource : IDAO<Source>
    {
        IQueryable<Source> GetAllEntities();
        IQueryable<SourceDTO> GetActiveDTO();
        string GetComments(int id);
        void SetComments(int id, string comment);
    }
}
