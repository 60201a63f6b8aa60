/*
 * Declares the data-access contract for units, adding to the generic IDAO over the Unit entity a
 * query of raw entities and several UnitDTO queries and lookups: all units, active units, units by
 * client, by id, by client and name, or by a filter. It also declares a room count and an insert
 * that returns an int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Services.Patients.Unit
{
	public interface IDAOUnit : IDAO<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Unit>
	{
		IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Unit> GetAllUnitEntities();
		IQueryable<UnitDTO> GetAllUnit();
		IQueryable<UnitDTO> GetActiveUnit();

		IQueryable<UnitDTO> GetAllUnitByClient(int id);

		UnitDTO GetByIdUnit(int id);

		/// <summary>
		/// The filter is an expression tree, so a LINQ provider can translate it, but the result is
		/// an IEnumerable of DTOs rather than a query a caller can compose further.
		/// </summary>
		IEnumerable<UnitDTO> GetByFilter(Expression<Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Unit, bool>> filter);

		/// <summary>
		/// Returns a function instead of running a query, so a caller can apply it to a Unit query
		/// it has already filtered or sorted.
		/// </summary>
		Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Unit>, IQueryable<MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.UnitDTO>> GridProjection();

		int GetRoomCount(int unitid);

		int InsertUnit(MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.UnitDTO unit);
		UnitDTO GetBy(int clientId, string unitName);
	}
}
