/*
 * Declares unit operations for a client and follows IRoomService: DTO queries by client, raw
 * entity queries, a filter written as an entity expression, a grid projection, a room count per
 * unit, and lookup by client id and unit name.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.DataTransferObjects.Results;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Client
{
    public interface IUnitService : IService<UnitDTO>
    {
        IQueryable<UnitDTO> GetAllByClient(int id);
        UnitDTO GetById(int id);

        IQueryable<Unit> GetAllEntities();

        IEnumerable<UnitDTO> GetByFilter(Expression<Func<Unit, bool>> filter);

        Func<IQueryable<Unit>, IQueryable<UnitDTO>> GridProjection();

        int GetRoomCount(int unitid);
        int Insert(UnitDTO unit);

        UnitDTO GetBy(int clientId, string unitName);
    }
}
