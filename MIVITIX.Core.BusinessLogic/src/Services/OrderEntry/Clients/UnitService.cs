/*
 * Serves unit reads and inserts by forwarding each call to one DAOUnit, which is created in the
 * constructor and disposed with the service. Units are listed per client or filtered with an
 * expression over the Unit entity. GridProjection returns the DAO's function that maps a Unit
 * query to UnitDTO rows.
 */
namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients
{
	using global::System;
	using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
	using MIVITIX.Core.Domain.Services.Patients.Unit;
	using MIVITIX.Core.Domain.Data.EntityFramework.Services;
	using DataTransferObjects.OrderEntry.Clients;
	using global::System.Linq;
	using LinqKit;
	using global::System.Linq.Expressions;
	using global::System.Collections.Generic;

	public class UnitService : IDisposable
	{
		private readonly IDAOUnit _dao;

		public UnitService(string connectionString, SqlConfiguration configuration)
		{
			_dao = new DAOUnit(connectionString, configuration);
		}

		public void Dispose() => _dao?.Dispose();
		public IQueryable<UnitDTO> GetActive()
		{
			return _dao.GetActiveUnit();
		}
		public IQueryable<UnitDTO> GetAll()
		{
			return _dao.GetAllUnit();
		}

		public IQueryable<UnitDTO> GetAllByClient(int id)
		{
			return _dao.GetAllUnitByClient(id);
		}
		public UnitDTO GetById(int id)
		{
			return _dao.GetByIdUnit(id);
		}
		public IQueryable<Unit> GetAllEntities()
		{
			return this._dao.GetAllUnitEntities();
		}
		/// <summary>
		/// The filter is written against Unit entities; matches come back as UnitDTO.
		/// </summary>
		public IEnumerable<UnitDTO> GetByFilter(Expression<global::System.Func<Unit, bool>> filter)
		{
			return _dao.GetByFilter(filter);
		}

		public Func<IQueryable<Unit>, IQueryable<UnitDTO>> GridProjection()
		{
			return this._dao.GridProjection();
		}

		/// <summary>
		/// Asks the DAO for the number of rooms under the given unit id.
		/// </summary>
		public int GetRoomCount(int unitid)
		{
			return this._dao.GetRoomCount(unitid);
		}

		public int Insert(UnitDTO unit)
		{
			return this._dao.InsertUnit(unit);
		}

		/// <summary>
		/// Finds a unit by client and unit name, mirroring RoomService.GetBy, which keys on unit
		/// and room name.
		/// </summary>
		public UnitDTO GetBy(int clientId, string unitName)
		{
			return this._dao.GetBy(clientId, unitName);
		}
	}
}
