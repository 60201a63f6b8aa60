/*
 * Serves room reads and inserts by forwarding each call to one DAORoom, which is created in the
 * constructor and disposed with the service. Rooms are looked up per client, per unit or by name.
 * GridProjection hands back the DAO's function that turns a Room query into RoomDTO rows, so a
 * grid can shape the entity query before projecting.
 */
namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients
{
	using global::System;
	using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
	using MIVITIX.Core.Domain.Services.Patients.Room;
	using MIVITIX.Core.Domain.Data.EntityFramework.Services;
	using DataTransferObjects.OrderEntry.Clients;
	using global::System.Linq;
	using LinqKit;
	using global::System.Collections.Generic;

	public class RoomService : IDisposable
	{
		private readonly IDAORoom _dao;

		public RoomService(string connectionString, SqlConfiguration configuration)
		{
			_dao = new DAORoom(connectionString, configuration);
		}

		public void Dispose() => _dao?.Dispose();
		public IQueryable<RoomDTO> GetActive()
		{
			return _dao.GetActiveRoom();
		}
		public IQueryable<RoomDTO> GetAll()
		{
			return _dao.GetAllRoom();
		}
		public IQueryable<RoomDTO> GetAllByClient(int id)
		{
			return _dao.GetAllRoomByClient(id);
		}
		public RoomDTO GetById(int id)
		{
			return _dao.GetByIdRoom(id);
		}
		/// <summary>
		/// The lookup by name is scoped to a client here, whereas GetBy scopes it to a unit.
		/// </summary>
		public RoomDTO GetByName(string name, int clientId)
		{
			return _dao.GetByNameRoom(name, clientId);
		}
		public IQueryable<Room> GetAllEntities()
		{
			return this._dao.GetAllRoomEntities();
		}

		/// <summary>
		/// Passes the unit, the room names to create and one shared description straight to the
		/// DAO.
		/// </summary>
		public void AddRoomRange(int unitId, IEnumerable<string> roomRange, string description)
		{
			this._dao.AddRoomRange(unitId, roomRange, description);
		}

		/// <summary>
		/// Gives the DAO the unit and the candidate room names, and returns the string list it
		/// produces.
		/// </summary>
		public IList<string> GetExistingRoom(int _unitId, IEnumerable<string> rooms)
		{
			return this._dao.GetExistingRoom(_unitId, rooms);
		}

		public Func<IQueryable<Room>, IQueryable<RoomDTO>> GridProjection()
		{
			return this._dao.GridProjection();
		}

		public RoomDTO GetBy(int unitId, string roomName)
		{
			return this._dao.GetBy(unitId, roomName);
		}

		/// <summary>
		/// Returns whatever int the DAO gives back for the inserted room.
		/// </summary>
		public int Insert(RoomDTO room)
		{
			return this._dao.InsertRoom(room);
		}
	}
}
