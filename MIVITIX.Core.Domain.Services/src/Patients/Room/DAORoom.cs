/*
 * Reads and writes Room records through a generic DAO, returning either raw entities or RoomDTO
 * projections. Read methods start from base-class queries (GetActives, GetAll, GetById), add Where
 * filters and then apply the Select projection, so filtering stays in the query before results are
 * materialized. Writes go through the shared unit of work in _context: a single insert commits at
 * once, while a range insert queues every row and commits them together.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using System.Collections.Generic;
using System.Linq;
using System;


namespace MIVITIX.Core.Domain.Services.Patients.Room
{
    public class DAORoom : DAO<Core.Domain.Data.Entities.OrderEntry.Clients.Room>, IDAORoom
    {
        public DAORoom(EfUnitOfWork context) : base(context)
        {
        }

        public DAORoom(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }





        //Metodos
        public IQueryable<RoomDTO> GetActiveRoom()
        {
            return Projection()(GetActives());
        }

        public IQueryable<Core.Domain.Data.Entities.OrderEntry.Clients.Room> GetAllRoomEntities()
        {
            return GetAll(false);
        }

        public IQueryable<RoomDTO> GetAllRoom()
        {
            return Projection()(GetAll(false));
        }

        public IQueryable<RoomDTO> GetAllRoomByClient(int id)
        {
            IRepository<Core.Domain.Data.Entities.OrderEntry.Clients.Unit> unitRepository = _context.GetRepository<Core.Domain.Data.Entities.OrderEntry.Clients.Unit>();
            // Unit ids for the client are loaded into a list first, and the room query then
            // filters by that list with Contains; a client with no active units yields no rooms.
            List<int> idsUnits = unitRepository.GetActives().Where(x=>x.ClientId==id).Select(c=>c.Id).ToList();

            return Projection()(GetActives().Where(x=>idsUnits.Contains((int)x.UnitId)));
        }

        public RoomDTO GetByIdRoom(int id)
        {
            return new RoomDTO(GetById(id));
        }

        public RoomDTO GetByNameRoom(string name, int clientId)
        {
            // Matches by name only among active rooms whose unit is active and belongs to the
            // client; if several match, the first is used.
            return new RoomDTO(GetActives().Where(x => x.Name == name && x.Unit.Active == true && x.Unit.ClientId == clientId).FirstOrDefault());
        }

        public RoomDTO GetBy(int unitId, string roomName)
        {
            // Returns null when no room in the unit has that name, since FirstOrDefault runs on
            // the projected query.
            return Projection()(GetAll(true).Where(x => x.UnitId == unitId && x.Name == roomName)).FirstOrDefault();
        }

        /// <summary>
        /// Builds the query-level mapping of Id, Name, Description, Active and UnitId that the read
        /// methods share.
        /// </summary>
        public static Func<IQueryable<Core.Domain.Data.Entities.OrderEntry.Clients.Room>, IQueryable<RoomDTO>> Projection()
        {
            return r => r.Select(l => new RoomDTO
            {
                Id = l.Id,
                Name = l.Name,
                Description = l.Description,
                Active = l.Active,
                UnitId = l.UnitId
                
            });
        }


        public void AddRoomRange(int unitId, IEnumerable<string> roomRange, string description)
        {
            foreach (var item in roomRange)
            {
                _context.Insert(new Core.Domain.Data.Entities.OrderEntry.Clients.Room { UnitId = unitId, Name = item, Description = description });
            }

            // One bulk commit saves every queued row together.
            _context.BulkCommit(true);
        }

        public IList<string> GetExistingRoom(int _unitId, IEnumerable<string> rooms)
        {
            // Returns the subset of the given names already used by active rooms in the unit, e.g.
            // ["101","102"] with only "101" stored gives ["101"].
            return _context.GetRepository<Core.Domain.Data.Entities.OrderEntry.Clients.Room>()
                .GetActives()
                .Where(t => t.UnitId == _unitId && rooms.Contains(t.Name))
                .Select(t => t.Name)
                .ToArray();
        }

        public Func<IQueryable<Core.Domain.Data.Entities.OrderEntry.Clients.Room>, IQueryable<RoomDTO>> GridProjection()
        {
            return r => r.Select(l => new RoomDTO
            {
                Id = l.Id,
                Name = l.Name,
                Description = l.Description,
                Active = l.Active,
                UnitId = l.UnitId                
            });
        }

        public int InsertRoom(RoomDTO dto)
        {
            

            // Only Name and UnitId are copied from the DTO, and the room is always created active.
            Core.Domain.Data.Entities.OrderEntry.Clients.Room room = new Core.Domain.Data.Entities.OrderEntry.Clients.Room
            {
                Name = dto.Name,
                UnitId = dto.UnitId,
                Active = true
            };

            _context.Insert(room);
            _context.Commit(true);

            // Id is read after Commit, once the save has run.
            return room.Id;
        }




    }
}
