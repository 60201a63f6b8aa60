/*
 * Declares room operations for units within a client: queries by client, lookup by id, by name
 * within a client or by unit and room name, and bulk creation of rooms.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.DataTransferObjects.Results;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Client
{
    public interface IRoomService : IService<RoomDTO>
    {
        IQueryable<RoomDTO> GetAllByClient(int id);
        RoomDTO GetById(int id);

        RoomDTO GetByName(string name, int clientId);

        IQueryable<Room> GetAllEntities();

        void AddRoomRange(int unitId, IEnumerable<string> roomRange, string description);
        /// <summary>
        /// Reports which of the given room names already exist in the unit, so a range can be
        /// checked before AddRoomRange adds it.
        /// </summary>
        IList<string> GetExistingRoom(int _unitId, IEnumerable<string> rooms);
        /// <summary>
        /// Returns a reusable mapping that turns any Room query, such as the one from
        /// GetAllEntities, into a deferred RoomDTO query.
        /// </summary>
        Func<IQueryable<Room>, IQueryable<RoomDTO>> GridProjection();
        RoomDTO GetBy(int unitId, string roomName);
        int Insert(RoomDTO room);
    }
}
