/*
 * Extends the generic IService for DestinationDTO with an entity query, lookup by id and a check
 * for an existing code. Insert returns an int, while Update returns the DestinationDTO. It also
 * matches destinations by name together with either type or value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Transmissions
{
    public interface IDestinationService : IService<DestinationDTO>, IDisposable
    {
        IQueryable<Destination> GetAllEntities();
        DestinationDTO GetById(int id);
        int Insert(DestinationDTO dto);
        DestinationDTO Update(DestinationDTO dto);
        bool ExistByCode(string code);

        /// <summary>
        /// Find for all destination that match [destinationName AND (destinationType OR destinationValue)]
        /// </summary>
        IEnumerable<DestinationDTO> GetMatch(string destinationName, DestinationType destinationType, string destinationValue);
    }
}
