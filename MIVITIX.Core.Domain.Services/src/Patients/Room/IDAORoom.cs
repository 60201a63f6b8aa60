using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Patients.Room
{
    /// <summary>
    /// IDAORoom interface expose methods to manage Room entries
    /// </summary>
    public interface IDAORoom : IDAO<Data.Entities.OrderEntry.Clients.Room>
    {
        /// <summary>
        /// Return all the Room entity list
        /// </summary>
        /// <returns>Room Entity List IQueryable</returns>
        IQueryable<Data.Entities.OrderEntry.Clients.Room> GetAllRoomEntities();

        /// <summary>
        /// Return all the Room dto list
        /// </summary>
        /// <returns>Room DTO List IQueryable</returns>
        IQueryable<RoomDTO> GetAllRoom();

        /// <summary>
        /// Return active room entills list
        /// </summary>
        /// <returns>Active Room DTO List IQueryable</returns>
        IQueryable<RoomDTO> GetActiveRoom();

        /// <summary>
        /// Return all the Room dto list by clientId
        /// </summary>
        /// <returns>Room DTO List IQueryable</returns>
        IQueryable<RoomDTO> GetAllRoomByClient(int id);

        /// <summary>
        /// Return a specific roomDTO entity
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A specific RoomDTO</returns>
        RoomDTO GetByIdRoom(int id);

        /// <summary>
        /// Return a specific roomDTO entity that match the receive name
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>
        /// A specific RoomDTO
        /// </returns>
        RoomDTO GetByNameRoom(string name, int clientId);

        /// <summary>
        /// Get by unit identifier and room name.
        /// </summary>
        /// <param name="unitId">The unit identifier.</param>
        /// <param name="roomName">Name of the room.</param>
        /// <returns></returns>
        RoomDTO GetBy(int unitId, string roomName);

        /// <summary>
        /// Return a list string of the existing rooms
        /// </summary>
        /// <param name="_unitId">The value of the unitId</param>
        /// <param name="rooms">the collection of rooms to compare</param>
        /// <returns>List of string</returns>
        IList<string> GetExistingRoom(int _unitId, IEnumerable<string> rooms);

        /// <summary>
        /// Adds the room range.
        /// </summary>
        /// <param name="unitId">The unit identifier.</param>
        /// <param name="roomRange">The room range.</param>
        /// <param name="description">The description.</param>
        void AddRoomRange(int unitId, IEnumerable<string> roomRange, string description);

        /// <summary>
        /// loads the projection.
        /// </summary>
        /// <returns></returns>
        Func<IQueryable<Data.Entities.OrderEntry.Clients.Room>, IQueryable<RoomDTO>> GridProjection();

        /// <summary>
        /// Inserts a new Room.
        /// </summary>
        /// <param name="room">A Room DTO.</param>
        /// <returns>The new identifier</returns>
        int InsertRoom(RoomDTO room);
    }
}
