/*
 * Declares data access for destinations, returning raw entities or DTO projections of all or only
 * active rows, with single fetch, insert, update and code-existence checks. FilterBy and
 * GetByFilter both take an expression over the Destination entity, so callers build predicates
 * against entity fields rather than DTO fields.
 */
namespace MIVITIX.Core.Domain.Services.Destinations
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;

    public interface IDAODestination : IDAO<Destination>
    {
        IQueryable<Destination> GetAllDestinationEntities();

        IQueryable<DestinationDTO> GetActiveDestination();

        IQueryable<DestinationDTO> GetAllDestination();

        DestinationDTO GetByIdDestination(int id);

        int InsertDestination(DestinationDTO dto);

        DestinationDTO UpdateDestination(DestinationDTO dto);

        void UpdateComments(DestinationDTO dto);

        IEnumerable<DestinationDTO> FilterBy(Expression<System.Func<Destination, bool>> filter);

        bool ExistByCode(string code);

        IEnumerable<DestinationDTO> GetByFilter(Expression<System.Func<Destination, bool>> filter);
    }
}
