/*
 * Reads client units through the base DAO's query helpers, reshapes them into UnitDTO objects, and
 * inserts new units. Most read methods pass an entity query through Projection(), which returns a
 * function that appends a select to the query, so filters and the projection are composed before
 * the caller enumerates the results. InsertUnit writes through the shared unit-of-work context and
 * commits at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Data.Entity;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Patients.Unit
{
    public class DAOUnit : DAO<Data.Entities.OrderEntry.Clients.Unit>, IDAOUnit
    {
        public DAOUnit(EfUnitOfWork context) : base(context) { }
        public DAOUnit(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public IQueryable<UnitDTO> GetActiveUnit()
        {
	        return Projection().Invoke(GetActives());
        }

        public IQueryable<UnitDTO> GetAllUnit()
        {
            return Projection().Invoke(GetAll(noTracking: false));
        }

        public IQueryable<UnitDTO> GetAllUnitByClient(int id)
        {
            // Only active units of the given client are returned, unlike GetAllUnit, which does
            // not call GetActives.
            return Projection().Invoke(GetActives().Where(x => x.ClientId == id));
        }

        public IQueryable<Data.Entities.OrderEntry.Clients.Unit> GetAllUnitEntities()
        {
            return GetAll(noTracking: false);
        }


        public UnitDTO GetByIdUnit(int id)
        {
            // The DTO is built by its constructor rather than Projection, so that constructor
            // decides which fields are filled.
            return new UnitDTO(GetById(id));
        }

        public UnitDTO GetBy(int clientId , string  unitName)
        {     
            // Returns null when no unit of that client has exactly this name; if several match,
            // the first in query order wins.
            return Projection().Invoke(GetAll(true).Where(x => x.ClientId==clientId && x.Name == unitName)).FirstOrDefault();
        }

        public IEnumerable<UnitDTO> GetByFilter(Expression<Func<Data.Entities.OrderEntry.Clients.Unit, bool>> filter)
	    {
		    return Projection().Invoke(GetAll(true).Where(filter));
	    }

        /// <summary>
        /// The lambda only composes a select onto the incoming query, so callers can keep adding
        /// Where clauses before or after it; ClientId is mapped here but not in GridProjection.
        /// </summary>
        public static Func<IQueryable<Data.Entities.OrderEntry.Clients.Unit>, IQueryable<UnitDTO>> Projection()
        {
            return result => from l in result
                             select new UnitDTO
                             {
                                 Id = l.Id,
                                 Code = l.Code,
                                 Name = l.Name,
                                 ShortName = l.ShortName,
                                 Active = l.Active,
                                 ClientId = l.ClientId,
                             };
        }
        /// <summary>
        /// StatusFormatted turns the Active flag into display text, for example false gives
        /// "Inactive".
        /// </summary>
        public Func<IQueryable<Data.Entities.OrderEntry.Clients.Unit>, IQueryable<UnitDTO>> GridProjection()
        {
            return result => from l in result
                             select new UnitDTO
                             {
                                 Id = l.Id,
                                 Code = l.Code,
                                 Name = l.Name,
                                 ShortName = l.ShortName,
                                 Active = l.Active,
                                 StatusFormatted = l.Active ? "Active" : "Inactive",
                             };
        }

        public int GetRoomCount(int unitid)
        {
            // Loads the unit and counts its Rooms collection.
            return GetById(unitid).Rooms.Count();
        }

        public int InsertUnit(UnitDTO dto)
        {
            // A new unit always starts active whatever dto.Active holds, and dto.Id is ignored.
            var unit = new Data.Entities.OrderEntry.Clients.Unit
            {
                Code = dto.Code,
                Name = dto.Name,
                ShortName = dto.ShortName,
                ClientId = dto.ClientId,
                Active = true
            };
            _context.Insert(unit);
            _context.Commit(true);            
            // The Id is read after Commit, once the save has given the unit its key.
            return unit.Id;
        }
    }
}
