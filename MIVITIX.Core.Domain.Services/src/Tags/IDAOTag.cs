/*
 * Declares tag access: all tag entities, and active tags as DTOs, both as composable queries.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Tags
{
    public interface IDAOTag : IDAO<Tag>
    {
        IQueryable<Tag> GetAllEntities();
        IQueryable<TagDTO> GetActiveTags();
    }
}
